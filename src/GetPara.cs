using System;
using System.IO;

namespace DllGetPara
{
    /// <summary>
    /// Finds the folders that the library writes into.
    /// </summary>
    public class GetPara
    {
        /// <summary>
        /// The folder "debug" beside the running program, created when missing, with a trailing
        /// separator so that file names can be appended to it.
        /// </summary>
        public static string getDebugDir()
        {
            string debugDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "debug") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(debugDir);
            return debugDir;
        }
    }
}
