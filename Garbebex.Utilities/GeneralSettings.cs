using System;
using System.IO;



namespace Garbebex.Utilities
{
    public class GeneralSettings
    {       
        /// <summary>
        /// Each read returns %APPDATA%\BRIVIVIK\Garbebex and creates it first if missing, so
        /// callers can write there at once.
        /// </summary>
        public static string GarbebexApplicationDataPath
        {
            get 
            {
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVIVIK", "Garbebex");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path; 
            }
        }
    }
}
