using System;
using System.Windows.Forms;

namespace LanvoZo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The database file lives in the roaming
        /// application data folder, where Tools > Create New DB writes it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            Application.Run(new LanvoZo());
        }
    }
}
