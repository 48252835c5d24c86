/*
 * Runs the installer's Commit with an assembly path in its context and checks what it writes under
 * the uninstall key in the local-machine registry. The finally block removes the key again. The
 * second test expects Commit to leave a missing key missing rather than create it.
 */
using System.Collections;
using System.Configuration.Install;
using Microsoft.Win32;
using Xunit;

namespace IconTests.Tests
{
    /// <summary>
    /// The installer's commit, run as installer tooling runs it, against Mono's registry.
    /// </summary>
    public class InstallerTests
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\{A3032B15-C95A-4CB7-9B09-2936846E9DF9}";

        [Fact]
        public void CommitRecordsTheInstallFolderUnderTheUninstallKey()
        {
            Registry.LocalMachine.CreateSubKey(UninstallKey).Close();
            try
            {
                Commit("/opt/Icons/IconsBeta.exe");

                // The expected value is the assembly's folder, upper-cased and ending in a
                // separator.
                using (RegistryKey written = Registry.LocalMachine.OpenSubKey(UninstallKey))
                    Assert.Equal("/OPT/ICONS/", written.GetValue("InstallLocation"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            }
        }

        [Fact]
        public void CommitWritesNothingWithoutTheUninstallKey()
        {
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);

            Commit("/opt/Icons/IconsBeta.exe");

            Assert.Null(Registry.LocalMachine.OpenSubKey(UninstallKey));
        }

        /// <summary>
        /// Gives Commit a fresh context whose only parameter is assemblypath, plus an empty
        /// saved-state table.
        /// </summary>
        private static void Commit(string assemblyPath)
        {
            IconInstallUtility installer = new IconInstallUtility();
            installer.Context = new InstallContext();
            installer.Context.Parameters["assemblypath"] = assemblyPath;
            installer.Commit(new Hashtable());
        }
    }
}
