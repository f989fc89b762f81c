// Stand-in for Modbus.Device.ModbusSerialMaster of NModbus4, which is not served here: a Modbus
// RTU master over a SerialPort with function codes 3, 6 and 16 and the CRC-16 of the RTU frame.
// An exception reply, a reply with a bad CRC or no reply within ReadTimeout raises an exception.
// Only the members that TCD_Utility calls.
using System;
using System.IO;
using System.IO.Ports;

namespace Modbus.Device
{
    public class ModbusSerialMaster : IDisposable
    {
        private readonly SerialPort port;

        private ModbusSerialMaster(SerialPort port)
        {
            this.port = port;
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            serialPort.ReadTimeout = 1000;
            return new ModbusSerialMaster(serialPort);
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] reply = Request(new byte[] { slaveAddress, 3, (byte)(startAddress >> 8), (byte)startAddress,
                (byte)(numberOfPoints >> 8), (byte)numberOfPoints });
            ushort[] registers = new ushort[reply[2] / 2];
            for (int i = 0; i < registers.Length; i++)
                registers[i] = (ushort)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            return registers;
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            Request(new byte[] { slaveAddress, 6, (byte)(registerAddress >> 8), (byte)registerAddress,
                (byte)(value >> 8), (byte)value });
        }

        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] frame = new byte[7 + 2 * data.Length];
            frame[0] = slaveAddress;
            frame[1] = 16;
            frame[2] = (byte)(startAddress >> 8);
            frame[3] = (byte)startAddress;
            frame[4] = (byte)(data.Length >> 8);
            frame[5] = (byte)data.Length;
            frame[6] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                frame[7 + 2 * i] = (byte)(data[i] >> 8);
                frame[8 + 2 * i] = (byte)data[i];
            }
            Request(frame);
        }

        /// <summary>
        /// Empty here, so the SerialPort stays open; in NModbus4, Dispose disposes the transport
        /// and, with it, the port.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Sends the frame with its CRC and returns the whole reply, CRC included.
        /// </summary>
        private byte[] Request(byte[] frame)
        {
            // Each frame is sent once here: a timeout or a bad CRC throws at once, where NModbus4
            // retries up to its Retries count, and an exception reply gives an IOException here
            // but a SlaveException in NModbus4.
            ushort crc = Crc16(frame, frame.Length);
            byte[] message = new byte[frame.Length + 2];
            frame.CopyTo(message, 0);
            message[frame.Length] = (byte)crc;
            message[frame.Length + 1] = (byte)(crc >> 8);
            port.DiscardInBuffer();
            port.Write(message, 0, message.Length);

            byte[] reply = new byte[256];
            Read(reply, 0, 3);
            int length;
            if ((reply[1] & 0x80) != 0)
                length = 5;
            else if (reply[1] == 3)
                length = 5 + reply[2];
            else
                length = 8;
            Read(reply, 3, length - 3);
            if (Crc16(reply, length - 2) != (reply[length - 2] | (reply[length - 1] << 8)))
                throw new IOException("Modbus reply with a bad CRC.");
            if ((reply[1] & 0x80) != 0)
                throw new IOException("Modbus exception reply, function " + (reply[1] & 0x7F) + ", code " + reply[2] + ".");
            Array.Resize(ref reply, length);
            return reply;
        }

        private void Read(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = port.Read(buffer, offset, count);
                offset += n;
                count -= n;
            }
        }

        private static ushort Crc16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }
    }
}
