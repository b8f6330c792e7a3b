/*
 * Runs InstallUtil as a separate process on the assembly that holds ParametresInstaller. It runs
 * once to install and once with /u to uninstall, requires exit code 0 from each, and checks that
 * the captured output mentions the commit and after-uninstall steps. It then drives a fresh
 * installer in-process with Install followed by Rollback, both using one state table.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    public class ParametresInstallerTests
    {
        /// <summary>InstallUtil du framework en cours (à côté de mscorlib), lancé sur la bibliothèque</summary>
        static string InstallUtil(string options)
        {
            // installutil.exe is looked up next to the assembly that defines object, which is the
            // running framework's directory.
            string installUtil = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe");
            string bibliotheque = typeof(ParametresInstaller).Assembly.Location;
            // Under Mono the tool path goes to the mono command as its first argument. On other
            // runtimes installutil.exe is started directly, so only the options and file name are
            // passed.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo demarrage = new ProcessStartInfo(mono ? "mono" : installUtil, (mono ? "\"" + installUtil + "\" " : string.Empty) + options + " " + Path.GetFileName(bibliotheque))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(bibliotheque),
            };
            using (Process processus = Process.Start(demarrage))
            {
                // All output is read before WaitForExit so the child cannot block on a full
                // redirected stdout pipe while the test waits on it.
                string sortie = processus.StandardOutput.ReadToEnd();
                processus.WaitForExit();
                // The captured output becomes the failure message, so a non-zero exit shows what
                // InstallUtil reported.
                Assert.True(processus.ExitCode == 0, sortie);
                return sortie;
            }
        }

        [Fact]
        public void ParametresInstaller_InstalleValideDesinstalleEtAnnule()
        {
            string installation = InstallUtil(string.Empty);
            string desinstallation = InstallUtil("/u");
            // Rollback receives the same Hashtable that Install filled, since the Installer
            // protocol hands the saved state from one step to the next.
            ParametresInstaller installateur = new ParametresInstaller { Context = new InstallContext() };
            Hashtable etat = new Hashtable();
            installateur.Install(etat);
            installateur.Rollback(etat);

            Assert.Contains("Committed", installation);
            Assert.Contains("AfterUninstall", desinstallation);
        }
    }
}
