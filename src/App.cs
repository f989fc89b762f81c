using System;
using System.IO;

namespace TCD_Utility
{
    /// <summary>
    /// The running program. Path is its folder, ending in a separator, so callers append file
    /// and folder names to it.
    /// </summary>
    public class App
    {
        public static App app = new App();

        public string Path
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                return path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? path : path + System.IO.Path.DirectorySeparatorChar;
            }
        }
    }
}
