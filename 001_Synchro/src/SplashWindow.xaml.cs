/*
 * Runs the startup loading on a background thread behind a splash window: application check,
 * application list, then import and export templates through Parametres, before the window closes
 * itself. Each stage shows and hides a status message on the UI thread through the Dispatcher,
 * pausing between them. The Recharger flags are read by load, so they only take effect if set
 * before the window loads.
 */
using System;
using System.Windows;
using Belnotix.Synchro.Bibli;
using Belnotix.Synchro.Properties;
using System.Windows.Threading;
using Belnotix.Classes.Parametres;
using System.Windows.Media.Animation;

namespace Belnotix.Synchro
{
	public partial class SplashWindow : Window
	{
		#region Constructeurs
		public SplashWindow()
		{
			InitializeComponent();
			TextBlockNomAppli.Text = Parametres.AppliSynchroLibelle;
			TextBlockInfoVersion.Text = Parametres.AppliSynchroVersion;

			this.showDelegate = new ShowDelegate(showText);
			this.hideDelegate = new HideDelegate(hideText);

			this.Showboard = this.Resources["showStoryBoard"] as Storyboard;
			this.Hideboard = this.Resources["HideStoryBoard"] as Storyboard;
		}
		#endregion

		#region Attributs privés
		/// <summary>
		/// Gates each loading stage in load and is reset to true at the start of every run.
		/// </summary>
		internal bool ChargementOk = true;

		private System.Threading.Thread loadingThread;

		private Storyboard Showboard;
		private Storyboard Hideboard;

		private delegate void ShowDelegate(string txt);
		private delegate void HideDelegate();

		private ShowDelegate showDelegate;
		private HideDelegate hideDelegate;
		/// <summary>
		/// When true, load skips the application check and list and reloads only the template kinds
		/// whose flag below is set.
		/// </summary>
		internal bool Recharger;
		internal bool RechargerImport;
		internal bool RechargerExport;
		#endregion

		#region	Evénements de la fenêtre
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Loading runs off the UI thread so the animations keep playing; the thread touches
			// the UI only through the Dispatcher.
			this.loadingThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.load));
			this.loadingThread.Start();  // le thread va appeler la méthode load()
		}
		#endregion

		/// <summary>
		/// Cette fonction sera appellée depuis un thread
		/// et devra donc signifier le processus d'initialisation
		/// à exécuter.
		/// </summary>
		private void load()
		{
			ChargementOk = true;

			// Pause in ms after each show and hide: a full first load sleeps 8 times, 1600 ms in
			// all, while a reload of import templates alone sleeps 400 ms.
			int DelaiReflexion = 200;

			// A new thread does not inherit the culture set on the UI thread, so it is set here
			// before the resource strings below are read.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ConfigXml.Langue);

			if (!this.Recharger)
			{
				#region Vérification de l'application
				// Dispatcher.Invoke blocks until the UI thread has run showText, so the sleep that
				// follows starts after the animation has begun.
				this.Dispatcher.Invoke(this.showDelegate, Properties.Resources.VerificationVersion);
				System.Threading.Thread.Sleep(DelaiReflexion);
				this.Dispatcher.Invoke(this.hideDelegate);
				System.Threading.Thread.Sleep(DelaiReflexion);

				if (this.ChargementOk)
				{
					// Recherche et traitement des applications disponibles pour la synchronisation

					#region Recherche des applications
					this.Dispatcher.Invoke(this.showDelegate, Properties.Resources.RechercherApplications);
					System.Threading.Thread.Sleep(DelaiReflexion);
					Parametres.ChargerListeApplication();
					this.Dispatcher.Invoke(this.hideDelegate);
					System.Threading.Thread.Sleep(DelaiReflexion);
					#endregion
				}
				#endregion
			}

			if (this.ChargementOk)
			{
				#region Canevas d'import
				if (!this.Recharger || this.RechargerImport)
				{
					//Recherche et chargement des canevas d'import
					this.Dispatcher.Invoke(this.showDelegate, Properties.Resources.RechercherCanevasImport);
					System.Threading.Thread.Sleep(DelaiReflexion);
					Parametres.ChargerListeCanevasImport(Parametres.NombreJoursMax);
					this.Dispatcher.Invoke(this.hideDelegate);
					System.Threading.Thread.Sleep(DelaiReflexion);

				} 
				#endregion
			}

			if (this.ChargementOk)
			{
				#region Canevas d'export
				if (!this.Recharger || this.RechargerExport)
				{
					// Recherche et chargement des canevas d'export
					this.Dispatcher.Invoke(this.showDelegate, Properties.Resources.RechercherCanevasExport);
					System.Threading.Thread.Sleep(DelaiReflexion);
					Parametres.ChargerListeCanevasExport();
					this.Dispatcher.Invoke(this.hideDelegate);
					System.Threading.Thread.Sleep(DelaiReflexion);
				}
				#endregion
			}
			// Close must run on the UI thread, hence the dispatch; the splash closes after the
			// last stage even when ChargementOk is false.
			this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => { Close(); }));
		}

		private void showText(string txt)
		{
			txtLoading.Text = txt;
			BeginStoryboard(Showboard);
		}

		private void hideText()
		{
			BeginStoryboard(Hideboard);
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}
	}
}
