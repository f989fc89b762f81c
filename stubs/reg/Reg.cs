// Stand-in for Windows' reg.exe, which the firmware update starts: it does the one call that
// TCD_Utility makes, "ADD HKCU\key /v name /t REG_DWORD /d data /f", by setting that value for the
// current user in Mono's registry, and exits 0. Put on PATH, not beside TCD_Utility.exe, where on
// Windows it would hide the real one. Mono's process start reads the command line as a shell does
// and so drops the backslashes of the key: the key is taken as it arrives, after "HKCU".
using System;
using Microsoft.Win32;

static class Reg
{
    static int Main(string[] args)
    {
        if (args.Length < 7 || !args[0].Equals("ADD", StringComparison.OrdinalIgnoreCase) || !args[1].StartsWith("HKCU"))
        {
            Console.Error.WriteLine("usage: reg ADD HKCU\\key /v name /t REG_DWORD /d data /f");
            return 1;
        }
        string name = args[Array.IndexOf(args, "/v") + 1];
        int data = int.Parse(args[Array.IndexOf(args, "/d") + 1]);
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(args[1].Substring(4).TrimStart('\\')))
        {
            key.SetValue(name, data, RegistryValueKind.DWord);
        }
        return 0;
    }
}
