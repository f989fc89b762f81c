using System;

namespace TCD_Utility
{
    /// <summary>
    /// Decryption of .enc firmware files. A file is read in blocks of 32 bytes, the last one
    /// shorter; each byte is XORed with the key byte at its place in the block. Firmware files
    /// for this build are made with the same key.
    /// </summary>
    public static class Security
    {
        private static readonly byte[] Key = {
            0x54, 0x43, 0x44, 0x2D, 0x31, 0x30, 0x34, 0x2F, 0x31, 0x30, 0x38, 0x20, 0x66, 0x69, 0x72, 0x6D,
            0x77, 0x61, 0x72, 0x65, 0x20, 0x6B, 0x65, 0x79, 0x3A, 0x5A, 0x4C, 0x0D, 0x93, 0xA5, 0xC7, 0xE1 };

        public static byte[] Decrypt_ext(byte[] block)
        {
            byte[] output = new byte[block.Length];
            for (int i = 0; i < block.Length; i++)
            {
                output[i] = (byte)(block[i] ^ Key[i]);
            }
            return output;
        }
    }
}
