/*
 * Records the installed folder in the machine-wide uninstall entry for the application once setup
 * commits. Rollback, Install, Uninstall and Dispose only defer to the base Installer, so Commit is
 * the only step that adds work. Commit takes the folder from the installer context, or builds one
 * under Program Files when there is no context. It then strips the executable name and writes the
 * result as the InstallLocation value.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Configuration.Install;

namespace IconTests
{
    /// <summary>
    /// The RunInstaller attribute lets installer tools discover this class and run it when the
    /// assembly is installed.
    /// </summary>
    [RunInstaller(true)]
    public sealed class IconInstallUtility : Installer
    {
        private const string APPNAME = "ICONSBETA.EXE";
        private const string PARPATH = "assemblypath";
        private const string PARINLOCATION = "InstallLocation";
        private const string APPSUBFOLDER = "\\Northwind Labs\\Icons [Beta]\\";

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            try
            {
                string assemblyPath = string.Empty;
                try
                {
                    if (this.Context != null)
                    {
                        // The assembly path parameter normally holds the full path including the
                        // file name, which the later Replace removes.
                        assemblyPath = Context.Parameters[PARPATH];
                    }
                    else
                    {
                        assemblyPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + APPSUBFOLDER;
                    }
                }
                catch (ArgumentException)
                {
                    // A null path skips the registry write below, so setup still commits without
                    // recording a location.
                    assemblyPath = null;
                }

                if (!string.IsNullOrEmpty(assemblyPath))
                {//sets the path, reguardless.
                    // Uppercasing lets the uppercase executable name match whatever case the path
                    // uses, so C:\Apps\IconsBeta.exe becomes C:\APPS\, and the stored location is
                    // written in uppercase.
                    assemblyPath = assemblyPath.ToUpperInvariant();
                    if (assemblyPath.Contains(APPNAME))
                    {
                        assemblyPath = assemblyPath.Replace(APPNAME, string.Empty);
                    }
                    RegistryKey hk = Registry.LocalMachine;
                    if (hk != null)
                    {
                        // The key is opened writable; if the uninstall entry does not exist the
                        // result is null and nothing is written.
                        RegistryKey key = hk.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{A3032B15-C95A-4CB7-9B09-2936846E9DF9}", true);
                        try
                        {
                            if (key != null)
                            {
                                key.SetValue(PARINLOCATION, assemblyPath);
                            }
                        }
                        finally
                        {
                            if (key != null)
                            {
                                key.Close();
                            }
                            hk.Close();
                            hk = null;
                        }
                    }
                }
            }
            finally
            {
                // Running base.Commit in finally ensures the base commit happens even if reading
                // the path or writing the registry throws.
                base.Commit(savedState);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
