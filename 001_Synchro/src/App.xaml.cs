/*
 * Starts the application: unless launched with a RESTART argument, it checks for another running
 * process of the same name and passes the outcome to Synchro.Start, then either opens the main
 * window in the configured language or shuts down; on exit it calls Synchro.Exit.
 */
using System;
using System.Windows;
using System.Threading;
using Belnotix.Synchro.Bibli;
using System.Windows.Threading;
using Belnotix.Classes.Parametres;
using System.Diagnostics;
using System.Windows.Controls;

namespace Belnotix.Synchro
{
	public partial class App : System.Windows.Application
	{
		#region Evénements de la classe
		private void App_Startup(object sender, StartupEventArgs e)
		{
			bool Restart = false;
			for (int i = 0; i != e.Args.Length; i++)
			{
				if (e.Args[i] == "RESTART")
				{
					Restart = true;
				}
			}

			// With RESTART, the duplicate check and Synchro.Start are skipped and start stays
			// true, so the main window is always created.
			bool start = true;
			if (!Restart)
			{
				start = !isApplicationDejaLancee();

				Synchro.Start(start);
			}

			if (start)
			{
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ConfigXml.Langue);

				MainWindow mainWindow = new MainWindow();

				// La fenêtre principale s'est refermée sans s'initialiser si le chargement des paramètres a échoué
				if (mainWindow.IsInitialized)
				{
					mainWindow.Show();
				}
			}
			else
			{
				Shutdown();
			}
		}

		private Boolean isApplicationDejaLancee()
		{
			Process currentProc = Process.GetCurrentProcess();

			foreach (Process p in Process.GetProcesses())
			{
				// Excluding our own Id stops the current process from matching itself; the first
				// other process with the same name returns true.
				if (p.Id != currentProc.Id && p.ProcessName.Equals(currentProc.ProcessName))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Ecouteur de l'événement déclenché à la fermeture de l'application
		/// </summary>
		/// <param name="sender">Inutilisé</param>
		/// <param name="e">Inutilisé</param>
		private void Application_Exit(object sender, ExitEventArgs e)
		{
			Synchro.Exit();
		} 
		#endregion
	}
}
