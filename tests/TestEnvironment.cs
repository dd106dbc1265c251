using System;
using System.IO;
using Garbebex.Utilities;
using Xunit;

namespace Garbebex.Tests
{
    /// <summary>
    /// Points ApplicationData (XDG_CONFIG_HOME under Mono) and EF's DataDirectory at one temporary
    /// folder for the whole run, as Program.Main points DataDirectory at ApplicationData.
    /// </summary>
    public static class TestEnvironment
    {
        private static readonly object gate = new object();
        private static string folder;

        public static string AppData
        {
            get
            {
                lock (gate)
                {
                    if (folder == null)
                    {
                        folder = Path.Combine(Path.GetTempPath(), "garbebex-tests-" + Guid.NewGuid().ToString("N"));
                        System.IO.Directory.CreateDirectory(folder);
                        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
                        AppDomain.CurrentDomain.SetData("DataDirectory", folder);
                    }
                    return folder;
                }
            }
        }

        public static string DatabaseFile
        {
            get { return Path.Combine(AppData, "SBRM.sqlite"); }
        }

        /// <summary>Deletes the database file, so the next context finds none.</summary>
        public static void DeleteDatabase()
        {
            if (System.IO.File.Exists(DatabaseFile))
                System.IO.File.Delete(DatabaseFile);
        }

        /// <summary>A new empty database made the way Tools > Create New DB makes it.</summary>
        public static void FreshDatabase()
        {
            DeleteDatabase();
            DBUtility.CreateDB();
        }
    }

    /// <summary>Tests that share the database file run one at a time.</summary>
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }
}
