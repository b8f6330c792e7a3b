/*
 * Runs DomainePrive in a separate process, because the private domain takes the default domain's
 * base directory and a test host's directory is elsewhere. HoteSynchro is that process's entry
 * point. It points an Application at MetierEssai in this same assembly, initializes the domain,
 * runs one action per argument and prints "result|message" lines. The tests start it, under mono
 * when running on Mono, and compare its output lines.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Belnotix.Synchro;
using Xunit;
using Application = Belnotix.Synchro.Bibli.Application;

namespace Belnotix.Tests
{
    /// <summary>
    /// Classe métier d'essai, chargée par Belnotix Synchro comme la DLL métier d'une application
    /// </summary>
    public class MetierEssai
    {
        /// <summary>
        /// These property names match the DllCanevas, DllAction, DllOptions, DllResult and
        /// DllMessage values set in HoteSynchro.Main.
        /// </summary>
        public string Canevas { get; set; }
        public string Action { get; set; }
        public string[] Options { get; set; }
        public bool Resultat { get; set; }
        public string Message { get; set; }

        public void Synchroniser()
        {
            // The result is true only for EXPORT, so the output shows both outcomes.
            Resultat = Action == "EXPORT";
            // The message includes the current domain's FriendlyName, which lets the test check
            // that the call ran inside the domain named DomainePrive. A null Options array prints
            // as empty brackets.
            Message = string.Format("{0} {1} [{2}] dans {3}", Action, Canevas, string.Join(",", Options ?? new string[0]), AppDomain.CurrentDomain.FriendlyName);
        }
    }

    /// <summary>
    /// Le domaine privé de Belnotix Synchro prend la base du domaine par défaut, le dossier du programme ;
    /// celui d'un hôte de tests est ailleurs : l'essai tourne donc dans ce programme, lancé depuis le dossier des tests
    /// </summary>
    public static class HoteSynchro
    {
        /// <summary>HoteSynchro &lt;classe métier&gt; &lt;action&gt;… : écrit « résultat|message » de l'initialisation puis de chaque action</summary>
        public static int Main(string[] args)
        {
            // DllChemin is this assembly's own file, so the business class is loaded from the
            // program itself, and args[0] picks the class name.
            Application application = new Application
            {
                NomAppli = "ESSAI",
                DllChemin = typeof(MetierEssai).Assembly.Location,
                DllClasse = args[0],
                DllMethode = "Synchroniser",
                DllCanevas = "Canevas",
                DllAction = "Action",
                DllOptions = "Options",
                DllResult = "Resultat",
                DllMessage = "Message",
                Options = new[] { "a", "b" },
            };
            // On success the message is empty, which the test expects as "True|".
            Console.WriteLine("{0}|{1}", DomainePrive.Initialiser(application), DomainePrive.Message);
            foreach (string action in args.Skip(1))
            {
                // Each further argument becomes one action on a canevas numbered "C-" plus the
                // action, carrying the application's options.
                bool resultat = DomainePrive.ExecuterAction(new Synchro.Synchro.SyncCanevas { Action = action, NomAppli = application.NomAppli, NumCanevas = "C-" + action, Options = application.Options });
                Console.WriteLine("{0}|{1}", resultat, DomainePrive.Message);
            }
            DomainePrive.Unload();
            return 0;
        }
    }

    public class DomainePriveTests
    {
        /// <summary>
        /// The assembly's file name, taken in the test host's base directory.
        /// </summary>
        static readonly string Programme = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(HoteSynchro).Assembly.Location));

        static string[] Executer(params string[] arguments)
        {
            string programme = Programme;
            // Mono.Runtime exists only under Mono, where the assembly is passed to mono as a
            // quoted path. Elsewhere it starts directly. The arguments are joined with spaces and
            // not quoted.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo demarrage = new ProcessStartInfo(mono ? "mono" : programme, (mono ? "\"" + programme + "\" " : string.Empty) + string.Join(" ", arguments))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process processus = Process.Start(demarrage))
            {
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // pipe.
                string sortie = processus.StandardOutput.ReadToEnd();
                processus.WaitForExit();
                // Removing empty entries drops the empty piece left by the final newline.
                return sortie.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void ExecuterAction_TransmetLeCanevasALaDllMetierDansLeDomainePrive()
        {
            // One line for Initialiser, then EXPORT succeeds and IMPORT fails, both with options
            // a,b inside DomainePrive.
            Assert.Equal(new[]
            {
                "True|",
                "True|EXPORT C-EXPORT [a,b] dans DomainePrive",
                "False|IMPORT C-IMPORT [a,b] dans DomainePrive",
            }, Executer("MetierEssai", "EXPORT", "IMPORT"));
        }

        [Fact]
        public void Initialiser_ClasseAbsenteDeLaDll_EchoueAvecSonMessage()
        {
            // With an unknown class, Initialiser fails with a message naming the file, and there
            // are no action lines.
            Assert.Equal(new[] { string.Format("False|La classe ClasseAbsente n'est pas connu du fichier {0}.", Programme) },
                Executer("ClasseAbsente"));
        }
    }
}
