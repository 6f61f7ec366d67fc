/*
 * Tests the installer custom action end to end: each test builds a LonWorks folder tree under a
 * fresh temp folder, points the registry's LonWorks Path at it, and calls OnAfterInstall,
 * OnBeforeUninstall or OnBeforeRollback through the InstallRun wrapper. It then checks the files,
 * the LDRF.CAT catalog, the plug-in's two registry keys and the lines the action appended to its
 * log. The action starts the plug-in executable without waiting for it, so tests that check
 * registration call WaitForPluginRuns first. Dispose calls it again before it restores the
 * registry value and deletes the temp tree.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using InstallHelper;
using Microsoft.Win32;
using Xunit;

namespace E50Plugin.Tests
{
    // Runs the installer's custom action on a LonWorks folder laid out under a temp folder that
    // HKLM\SOFTWARE\LonWorks\LonWorks Path points at. Paths are lower case: the code lower-cases the
    // old resource folder it finds through the catalog, and Mono's file names are case-sensitive.
    public class InstallHelperTests : IDisposable
    {
        const string LonWorksKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\LonWorks";
        const string ClassKey = @"SOFTWARE\Classes\PELRARO.E50LON.E50Plugin";
        const string PluginKey = @"SOFTWARE\LonWorks\LNS Plug-ins\PelraroE50LONPlugin";
        const string Templates = @"import\Pelraro Industries\E50Fx Version 2.011\";
        const string Resources = @"Types\User\Pelraro Industries\E50Meters\";

        static readonly string sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELRARO.E50LON.exe");
        static readonly string sLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Pelraro Industries", "Pelraro E50 LNS Plugin", "Install.log");

        /// <summary>
        /// Unique for each test instance, so no two runs share a tree.
        /// </summary>
        readonly string sLonWorks = Path.Combine(Path.GetTempPath(), "installhelpertests-" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
        /// <summary>
        /// Read before the constructor overwrites the value, so Dispose can put it back, or delete
        /// the value when this was null.
        /// </summary>
        readonly object oldLonWorksPath = Registry.GetValue(LonWorksKey, "LonWorks Path", null);
        /// <summary>
        /// Log length before this test starts, or zero when there is no log yet; LogOfThisTest
        /// reads from here, so lines from earlier runs can't satisfy an assertion.
        /// </summary>
        readonly long iLogStart = File.Exists(sLog) ? new FileInfo(sLog).Length : 0;
        readonly InstallRun installer = new InstallRun();

        // What Mono's installutil does with InstallHelper.dll: create its installer and call the On*
        // methods by reflection; here with the Context that the setup program gives it. (Reflection
        // also spares the tests a reference to System.Configuration.Install.)
        class InstallRun
        {
            /// <summary>
            /// Found by name in the assembly that holds CATRETURNCODE, so the installer type itself
            /// is never referenced.
            /// </summary>
            readonly Type tInstaller = typeof(CATRETURNCODE).Assembly.GetType("InstallHelper.InstallHelperClass");
            readonly object installer;

            public InstallRun()
            {
                installer = Activator.CreateInstance(tInstaller);
                PropertyInfo context = tInstaller.GetProperty("Context");
                // A new Context, made through the parameterless constructor of the property's own
                // type, replaces the installer's, so the Parameters filled below belong to this
                // run.
                context.SetValue(installer, Activator.CreateInstance(context.PropertyType));
                StringDictionary parameters = (StringDictionary)context.PropertyType.GetProperty("Parameters").GetValue(context.GetValue(installer));
                // AppFilePath is set to sExe, the executable that RunPlugin starts and
                // WaitForPluginRuns watches for.
                parameters["AppFilePath"] = sExe;
            }

            public void AfterInstall() { Call("OnAfterInstall"); }
            public void BeforeUninstall() { Call("OnBeforeUninstall"); }
            public void BeforeRollback() { Call("OnBeforeRollback"); }

            void Call(string sMethod)
            {
                try
                {
                    // The On* overrides are non-public instance methods that take one state
                    // argument; each call gets its own empty Hashtable, so nothing saved by
                    // AfterInstall reaches BeforeRollback through it.
                    tInstaller.GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { new Hashtable() });
                }
                catch (TargetInvocationException e)
                {
                    // Rethrows the method's own exception with its stack trace;
                    // Assert.Throws<Exception> matches the exact type, so the
                    // TargetInvocationException wrapper would fail the rollback tests.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        public InstallHelperTests()
        {
            // The live template and resource files hold "old" and their replacements wait in Temp
            // subfolders with "new". Unrelated Other files must survive, and an older XIF sits one
            // folder up. No LDRF.CAT is written, so tests that need a catalog write their own.
            Registry.SetValue(LonWorksKey, "LonWorks Path", sLonWorks);
            Write(Templates + "PelraroE50.XIF", "old");
            Write(Templates + "Other.XIF", "other");
            Write(Templates + @"Temp\PelraroE50.XIF", "new");
            Write(@"import\Pelraro Industries\PelraroE50.XIF", "older");
            Write(Resources + "E50 Specific.typ", "ProgramId=8000ED15000A0401\nold");
            Write(Resources + "Other.fmt", "other");
            Write(Resources + @"Temp\E50 Specific.typ", "ProgramId=8000ED15000A0401\nnew");
            Write(Resources + @"Temp\E50 Specific.fmt", "new");
        }

        public void Dispose()
        {
            WaitForPluginRuns();
            // With no earlier value, the test's value is deleted rather than left behind; the
            // false argument keeps DeleteValue from throwing when a test already removed it.
            if (oldLonWorksPath != null)
                Registry.SetValue(LonWorksKey, "LonWorks Path", oldLonWorksPath);
            else
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\LonWorks", true))
                    key.DeleteValue("LonWorks Path", false);
            Directory.Delete(sLonWorks, true);
        }

        void Write(string sPath, string sText)
        {
            // Paths are given with backslashes and turned into '/' for Mono, e.g.
            // @"Types\LDRF.CAT" becomes sLonWorks/Types/LDRF.CAT; CreateDirectory makes every
            // missing parent.
            string sFile = Path.Combine(sLonWorks, sPath.Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            File.WriteAllText(sFile, sText);
        }

        string Read(string sPath)
        {
            string sFile = Path.Combine(sLonWorks, sPath.Replace('\\', '/'));
            // Null when the file is gone, so a deletion can be checked with Assert.Null.
            return File.Exists(sFile) ? File.ReadAllText(sFile) : null;
        }

        string[] Catalog()
        {
            return File.ReadAllLines(Path.Combine(sLonWorks, "Types", "LDRF.CAT"));
        }

        string NewFolderLine()
        {
            // The line the action should write for the new resource folder: the folder with
            // backslash separators after sLonWorks, then '|' and file=programId for the new .typ,
            // with the id taken from its ProgramId line.
            return sLonWorks + @"\" + Resources + "|E50 Specific.typ=8000ED15000A0401";
        }

        string LogOfThisTest()
        {
            // FileShare.ReadWrite lets the log be read even if the action's logger still holds it
            // open for writing.
            using (FileStream stream = new FileStream(sLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = iLogStart;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        // The plug-in class (/Register) and its registration data (/RegPlugin): both, none or one.
        static int Registered()
        {
            // OpenSubKey gives null for a missing key, which counts 0, so 2 means both
            // registrations are present and 0 means both are gone.
            using (RegistryKey classKey = Registry.LocalMachine.OpenSubKey(ClassKey))
            using (RegistryKey pluginKey = Registry.LocalMachine.OpenSubKey(PluginKey))
                return (classKey != null ? 1 : 0) + (pluginKey != null ? 1 : 0);
        }

        static void RunPlugin(string sSwitch)
        {
            // Waits at most 60 seconds and ignores the exit code; tests check the registry
            // instead.
            Process.Start(sExe, sSwitch).WaitForExit(60000);
        }

        // The installer starts the plug-in and doesn't wait for it; wait for every run of it to end.
        static void WaitForPluginRuns()
        {
            // Polls every 100 ms, at most 600 times (about a minute), while the cmdline of any
            // process under /proc contains sExe.
            for (int i = 0; i < 600 && Directory.GetDirectories("/proc").Any(d => CommandLine(d).Contains(sExe)); i++)
                Thread.Sleep(100);
        }

        static string CommandLine(string sProcDir)
        {
            // A process can end between listing /proc and reading its cmdline; such an entry reads
            // as empty and is skipped.
            try { return File.ReadAllText(sProcDir + "/cmdline"); }
            catch { return ""; }
        }

        [Fact]
        public void InstallReplacesTheFilesMovesTheCatalogToTheNewFolderAndRegistersThePlugin()
        {
            // An old resource folder listed in the catalog under an uncertified id, with the
            // plug-in unregistered beforehand, so the checks below see only what the install did.
            Write(@"oldtypes\E50 Specific.typ", "ProgramId=9000ED15000A0400");
            Write(@"oldtypes\E50 Specific.fmt", "old");
            Write(@"Types\LDRF.CAT", sLonWorks + @"/oldtypes\|E50 Specific.typ=9000ED15000A0400");
            RunPlugin("/Unregister");
            RunPlugin("/DeregPlugin");

            installer.AfterInstall();
            WaitForPluginRuns();

            Assert.Equal("new", Read(Templates + "PelraroE50.XIF"));
            Assert.Equal("other", Read(Templates + "Other.XIF"));
            // The older XIF one folder up is removed, while other XIFs stay.
            Assert.Null(Read(@"import\Pelraro Industries\PelraroE50.XIF"));
            Assert.Equal("new", Read(Resources + "E50 Specific.fmt"));
            Assert.Equal("other", Read(Resources + "Other.fmt"));
            // The old folder's files are moved out, but the folder itself stays, empty.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(sLonWorks, "oldtypes")));
            Assert.False(Directory.Exists(Path.Combine(sLonWorks, Templates.Replace('\\', '/') + "Temp")));
            Assert.False(Directory.Exists(Path.Combine(sLonWorks, Resources.Replace('\\', '/') + "PelraroInstallBackup")));
            Assert.False(Directory.Exists(Path.Combine(sLonWorks, "Types", "PelraroInstallBackup")));
            // The old folder's line is gone and only the new folder's line remains.
            Assert.Equal(new[] { NewFolderLine() }, Catalog());
            Assert.Equal(2, Registered());
            string sText = LogOfThisTest();
            // The uncertified search uses the new file's id with its leading 8 replaced by 9:
            // 8000ED15000A0401 becomes 9000ED15000A0401.
            Assert.Contains("Catalog search for uncertified programId 9000ED15000A0401 returned code LDRF_ERR_NONE(0)", sText);
            Assert.Contains("Plugin has been registered.", sText);
            Assert.Contains("END OF ONAFTERINSTALL OVERRIDE", sText);
        }

        [Fact]
        public void InstallWithNoLonWorksPathEndsWithoutErrorAndLogsIt()
        {
            // Without the registry value the action logs the fact and returns without throwing,
            // leaving the files as they were.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\LonWorks", true))
                key.DeleteValue("LonWorks Path", false);

            installer.AfterInstall();

            Assert.Equal("old", Read(Templates + "PelraroE50.XIF"));
            Assert.Contains("LonWorks path not found in the registry.", LogOfThisTest());
        }

        [Fact]
        public void UninstallUnregistersThePlugin()
        {
            // Registered first, so a count of 0 afterwards shows that uninstall undid both
            // registrations.
            RunPlugin("/Register");
            RunPlugin("/RegPlugin");
            Assert.Equal(2, Registered());

            installer.BeforeUninstall();
            WaitForPluginRuns();

            Assert.Equal(0, Registered());
        }

        [Fact]
        public void RollbackOfAnInstallWithNoCatalogRestoresTheFilesAndUnregisters()
        {
            RunPlugin("/Register");
            RunPlugin("/RegPlugin");

            // This layout has no LDRF.CAT, so AfterInstall throws; BeforeRollback must then
            // restore the old files and unregister what was registered before.
            Exception e = Assert.Throws<Exception>(() => installer.AfterInstall());
            installer.BeforeRollback();
            WaitForPluginRuns();

            Assert.Equal("The path to the LNS Resource File Catalog could not be determined.", e.Message);
            Assert.Equal("old", Read(Templates + "PelraroE50.XIF"));
            // EndsWith, because the file starts with its ProgramId line.
            Assert.EndsWith("old", Read(Resources + "E50 Specific.typ"));
            Assert.Equal(0, Registered());
        }

        [Fact]
        public void OldFolderHoldingOtherResourceFilesStaysInTheCatalog()
        {
            Write(@"oldtypes\E50 Specific.typ", "ProgramId=8000ED15000A0400");
            Write(@"oldtypes\Other.typ", "ProgramId=8000ED1500000000");
            // The old folder holds the plug-in's file and another one; only the plug-in's entry
            // leaves the folder and its catalog line, and the new folder's line is appended after
            // it.
            Write(@"Types\LDRF.CAT", sLonWorks + @"/oldtypes\|E50 Specific.typ=8000ED15000A0400|Other.typ=8000ED1500000000");

            installer.AfterInstall();

            Assert.Equal(new[] { "Other.typ" }, Directory.GetFiles(Path.Combine(sLonWorks, "oldtypes")).Select(Path.GetFileName));
            Assert.Equal(new[] { sLonWorks + @"/oldtypes\|Other.typ=8000ED1500000000", NewFolderLine() }, Catalog());
        }

        [Fact]
        public void NewFolderAlreadyInTheCatalogCountsAsAdded()
        {
            // A catalog line naming the new folder with no files; the add returns
            // LDRF_ERR_DUPLICATE, install goes on, and the line ends up holding the new file's
            // entry.
            Write(@"Types\LDRF.CAT", sLonWorks + @"\" + Resources);

            installer.AfterInstall();

            Assert.Equal(new[] { NewFolderLine() }, Catalog());
            Assert.Contains("Done (returnCode = LDRF_ERR_DUPLICATE)", LogOfThisTest());
        }

        // The old folder is found in the catalog under the certified program id or the uncertified "9…" one.
        [Theory]
        [InlineData("8000ED15000A0400")]
        [InlineData("9000ED15000A0400")]
        public void FailingCatalogStepIsRolledBackWithTheCatalogAndTheOldFolder(string sOldProgramId)
        {
            // Removing Types\User deletes the new resource folder and its Temp files, so adding
            // that folder to the catalog fails.
            Directory.Delete(Path.Combine(sLonWorks, "Types", "User"), true);
            Write(@"oldtypes\E50 Specific.typ", "ProgramId=" + sOldProgramId);
            string sCatalog = sLonWorks + @"/oldtypes\|E50 Specific.typ=" + sOldProgramId;
            Write(@"Types\LDRF.CAT", sCatalog);

            Exception e = Assert.Throws<Exception>(() => installer.AfterInstall());
            // When the failure happens, the catalog is already empty: the old line was taken out
            // before the add was tried.
            Assert.Empty(Catalog());
            installer.BeforeRollback();

            Assert.Equal("Addition of the resource file path to the LNS Resource File Catalog failed.", e.Message);
            // Rollback restores the catalog line exactly, along with the old folder's file.
            Assert.Equal(new[] { sCatalog }, Catalog());
            Assert.Equal("ProgramId=" + sOldProgramId, Read(@"oldtypes\E50 Specific.typ"));
        }
    }
}
