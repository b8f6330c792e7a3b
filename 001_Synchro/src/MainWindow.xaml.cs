namespace Belnotix.Synchro
{
    using Belnotix.Synchro.Bibli;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.ComponentModel;
    using System.Windows.Interop;

    /// <summary>
    /// Classe MainWindow.
    /// </summary>
    /// <seealso cref="System.Windows.Window" />
    /// <seealso cref="System.Windows.Markup.IComponentConnector" />
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="MainWindow"/>.
        /// </summary>
        public MainWindow()
        {

            // This is called before the splash loads the parameters, on every opening of this
            // window.
            Synchro.RAZ();
            // Chargement des paramètres à chaque ouverture
            SplashWindow sw = new SplashWindow();
            sw.ShowDialog();
            // If loading fails, the window closes before InitializeComponent. IsInitialized then
            // stays false and App_Startup does not show the window.
            if (!sw.ChargementOk)
            {
                this.Close();
                return;
            }
            InitializeComponent();

            // Affichage du titre dans la barre de titre
            Title = Properties.Resources.TitreAppliSynchronisation;

            // Titres des expanders en majuscules
            this.expTitreImport.Text = this.expTitreImport.Text.ToUpper();
            this.expTitreExport.Text = this.expTitreExport.Text.ToUpper();
            this.expTitreParam.Text = this.expTitreParam.Text.ToUpper();
            // Affichage du pourcentage du slider
            uiScaleSlider.Value = Parametres.GetParamZoom();
            // Affichage des applications
            ChargerApplications();
            // Affiche la liste des canevas filtrés (import)
            ChargerListViewImport();
            // Affiche la liste des canevas filtrés (export)
            ChargerListViewExport();
            // affiche le nombre de canevas sur chaque appli
            AfficherNombreCanevasAppli();
            // Affiche le nombre de jour dans le filtre
            AfficherNombreJour();
            // Affiche le taux de zoom
            AfficherTauxZoom();
            // true is the idle state: selection is enabled and progress is hidden.
            BasculerMode(true);

            // Each window gets a new worker. Cancellation support lets Stop end a run, and
            // progress reporting feeds the bar. The worker is created on the UI thread, so
            // ProgressChanged and RunWorkerCompleted run there and may touch controls.
            Synchro.Instance.BW_Synchro = new BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
            Synchro.Instance.BW_Synchro.DoWork += _BW_Synchro_DoWork;
            Synchro.Instance.BW_Synchro.RunWorkerCompleted += _BW_Synchro_RunWorkerCompleted;
            Synchro.Instance.BW_Synchro.ProgressChanged += _BW_Synchro_ProgressChanged;

            // Gest zoom slider
            this.uiScaleSlider.MouseDoubleClick += RestoreScalingFactor;
            this.ucZoomEcran.ButtonPlus.Click += ButtonZoomPlus_Click;
            this.ucZoomEcran.ButtonMoins.Click += ButtonZoomMoins_Click;

        }

        /// <summary>
        /// Méthode charger la listview d'import.
        /// </summary>
        private void ChargerListViewImport()
        {
            // The list is cleared first so that repeated calls after each filter change do not
            // stack duplicate rows.
            ListeImport.Items.Clear();
            bool isAfficherDefaut = false;

            var listeCanevasFiltre = Parametres.FiltrerCanevasImport();
            if (listeCanevasFiltre.Count > 0)
            {
                for (int i = 0; i < listeCanevasFiltre.Count; i++)
                {
                    // A non-blank Defaut shows the warning button on that row.
                    if (!string.IsNullOrWhiteSpace(listeCanevasFiltre[i].Defaut))
                    {
                        listeCanevasFiltre[i].Local_IsDefaut = Visibility.Visible;
                        isAfficherDefaut = true;
                    }
                    else
                        listeCanevasFiltre[i].Local_IsDefaut = Visibility.Hidden;

                    this.ListeImport.Items.Add(listeCanevasFiltre[i]);
                }
            }
            // affichage de la colonne default si besoin
            if (isAfficherDefaut)
            {
                // The column is only widened here. Nothing in this method narrows it again when no
                // row has a Defaut.
                ColonneDefautImport.Width = 35;
            }
            // This counts the rows shown after filtering, not every loaded canevas.
            this.labInfoImport.Text = string.Format("{0} canevas", ListeImport.Items.Count);
        }

        /// <summary>
        /// Méthode charger la listview d'export.
        /// </summary>
        private void ChargerListViewExport()
        {
            ListeExport.Items.Clear();
            bool isAfficherDefaut = false;

            // Chargement des canevas export filtrés
            var listeCanevasFiltre = Parametres.FiltrerCanevasExport();
            if (listeCanevasFiltre.Count > 0)
            {
                for (int i = 0; i < listeCanevasFiltre.Count; i++)
                {
                    // The same Defaut rule applies as in the import list.
                    if (!string.IsNullOrWhiteSpace(listeCanevasFiltre[i].Defaut))
                    {
                        listeCanevasFiltre[i].Local_IsDefaut = Visibility.Visible;
                        isAfficherDefaut = true;
                    }
                    else
                        listeCanevasFiltre[i].Local_IsDefaut = Visibility.Hidden;

                    this.ListeExport.Items.Add(listeCanevasFiltre[i]);
                }
            }

            // affichage de la colonne default si besoin
            if (isAfficherDefaut)
            {
                ColonneDefautExport.Width = 35;
            }

            // This counts the filtered rows shown, not the whole export collection.
            this.labInfoExport.Text = string.Format("{0} canevas", ListeExport.Items.Count);
        }



        /// <summary>
        /// Méthode charger application dynamiquement.
        /// </summary>
        private void ChargerApplications()
        {
            // Each application gets two controls, one per panel. Tag "IMPORT" or "EXPORT" tells
            // them apart.
            Parametres.CollectionApplications.ForEach(app =>
            {
                // Application pour l'import
                UC.ucAppli uc = new UC.ucAppli(app.NomAppli, app.Logo, Parametres.NombreCanevasImportAppli[app.NomAppli]);
                uc.Tag = "IMPORT"; // type de l'UC pour gérer les événements des checkbox
                // IsChecked is set before the handlers are attached, so the initial state does not
                // reload the lists.
                uc.CheckBoxAppli.IsChecked = app.SelectImport;
                uc.CheckBoxAppli.Checked += CheckBoxAppli_CheckedImport;
                uc.CheckBoxAppli.Unchecked += CheckBoxAppli_CheckedImport;
                StackPanelImport.Children.Add(uc);

                // Application pour l'export
                var nombreCanevasExportAppli = Parametres.CollectionCanevasExport.Count(c => c.NomAppli.Equals(app.NomAppli));
                uc = new UC.ucAppli(app.NomAppli, app.Logo, nombreCanevasExportAppli);
                uc.Tag = "EXPORT"; // type de l'appli
                uc.CheckBoxAppli.IsChecked = app.SelectExport;
                uc.CheckBoxAppli.Checked += CheckBoxAppli_CheckedExport;
                uc.CheckBoxAppli.Unchecked += CheckBoxAppli_CheckedExport;
                StackPanelExport.Children.Add(uc);

            });
        }

        /// <summary>
        /// Méthode afficher nombre canevas appli.
        /// </summary>
        private void AfficherNombreCanevasAppli()
        {

            // Index 0 is skipped. Every child from index 1 on is cast to UC.ucAppli, so any other
            // kind of child placed there would throw.
            for (int i = 1; i < StackPanelImport.Children.Count; i++)
            {
                string nomAppli = ((UC.ucAppli)StackPanelImport.Children[i]).labNomAppli.Content.ToString();
                ((UC.ucAppli)StackPanelImport.Children[i]).labInfo.Content = Parametres.NombreCanevasImportAppli[nomAppli].ToString() + " canevas";
            }

            for (int i = 1; i < StackPanelExport.Children.Count; i++)
            {
                string nomAppli = ((UC.ucAppli)StackPanelExport.Children[i]).labNomAppli.Content.ToString();
                ((UC.ucAppli)StackPanelExport.Children[i]).labInfo.Content = Parametres.NombreCanevasExportAppli[nomAppli].ToString() + " canevas";
            }
        }

        /// <summary>
        /// Méthode check box appli checked.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void CheckBoxAppli_CheckedImport(object sender, RoutedEventArgs e)
        {
            ChargerListViewImport();
        }

        /// <summary>
        /// Méthode check box appli checked.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void CheckBoxAppli_CheckedExport(object sender, RoutedEventArgs e)
        {
            ChargerListViewExport();
        }

        /// <summary>
        /// Méthode afficher nombre jour.
        /// </summary>
        private void AfficherNombreJour()
        {
            TxtNombreJour.Text = Parametres.NombreJoursFiltre.ToString();
        }

        /// <summary>
        /// Méthode bouton moins click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonMoins_Click(object sender, RoutedEventArgs e)
        {
            // The setter floors the value at 1 and recounts per application, so the display below
            // shows the clamped value. At 1, minus stays at 1.
            Parametres.NombreJoursFiltre--;
            AfficherNombreJour();
            ChargerListViewImport();
            AfficherNombreCanevasAppli();
        }

        /// <summary>
        /// Méthode bouton plus click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonPlus_Click(object sender, RoutedEventArgs e)
        {
            // The setter caps increases at NombreJoursMax. With a maximum of 30, plus at 30 stays
            // at 30.
            Parametres.NombreJoursFiltre++;
            AfficherNombreJour();
            ChargerListViewImport();
            AfficherNombreCanevasAppli();
        }

        /// <summary>
        /// Méthode bouton régle export click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonRegleExport_Click(object sender, RoutedEventArgs e)
        {
            var paramWin = new ParamWindows();
            // The rule chosen in the dialog can change the export list, so the list is reloaded
            // afterwards through the splash. The zoom is reread because the dialog may have
            // changed it.
            paramWin.ShowDialog();
            uiScaleSlider.Value = Parametres.GetParamZoom();
            // The wait cursor stays until reloading and redisplay are done.
            Mouse.OverrideCursor = Cursors.Wait;
            var sw = new SplashWindow() { Recharger = true, RechargerExport = true };
            sw.ShowDialog();
            ChargerListViewExport();
            AfficherNombreCanevasAppli();
            AfficherTauxZoom();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Méthode bouton synchro click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonSynchro_Click(object sender, RoutedEventArgs e)
        {
            // The controls switch to the running state before the busy check, so a click during a
            // run leaves them in that state.
            BasculerMode(false);
            if (!Synchro.Instance.BW_Synchro.IsBusy)
            {

                // The local export list is rebuilt just before the run, but only when the
                // displayed list is not empty.
                if (ListeExport.Items.Count > 0)// Rechargement des canevas export si nécessaire
                {
                    Parametres.ChargerListeCanevasExport();
                    ChargerListViewExport();
                    AfficherNombreCanevasAppli();
                }

                // The IsBusy guard matters because RunWorkerAsync throws while the worker is still
                // running.
                Synchro.Instance.BW_Synchro.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Méthode bouton stop synchro click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonStopSynchro_Click(object sender, RoutedEventArgs e)
        {
            // Stop only requests the end. RunWorkerCompleted restores the idle state once the run
            // actually finishes.
            if (Synchro.Instance.BW_Synchro.IsBusy)
            {
                Synchro.Instance.Stop();
            }
        }

        /// <summary>
        /// Méthode b w_ synchro progress changed.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="ProgressChangedEventArgs"/> instance contenant les données de l'événement.</param>
        private void _BW_Synchro_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBarSynchro.Value = e.ProgressPercentage;
            InfoPourcent.Text = string.Format("{0} %", e.ProgressPercentage);
            // InfoProgression is read from the running Synchro instance at each report.
            InfoSynchro.Text = Synchro.Instance.InfoProgression;
        }

        /// <summary>
        /// Méthode b w_ synchro run worker completed.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RunWorkerCompletedEventArgs"/> instance contenant les données de l'événement.</param>
        private void _BW_Synchro_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After a run, both lists and the counts are reloaded through the splash. The window
            // then returns to idle.
            SplashWindow sw = new SplashWindow() { Recharger = true, RechargerImport = true, RechargerExport = true };
            sw.ShowDialog();
            ChargerListViewExport();
            AfficherNombreCanevasAppli();
            ChargerListViewImport();
            ChargerListViewExport();
            AfficherNombreCanevasAppli();

            BasculerMode(true);
        }

        /// <summary>
        /// Méthode b w_ synchro do work.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="DoWorkEventArgs"/> instance contenant les données de l'événement.</param>
        private void _BW_Synchro_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a worker thread, so code reached from Run must not touch window
            // controls directly.
            Synchro.Instance.Run();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing during a run requests a stop and then blocks the UI thread until Run sets
            // FinRun. Without the wait, the process could exit in the middle of a run.
            if (Synchro.Instance.BW_Synchro.IsBusy)
            {
                Synchro.Instance.Stop();
                Synchro.Instance.FinRun.WaitOne(); // on attend la fin du run
            }
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs args)
        {
            base.OnPreviewMouseWheel(args);

            // Ctrl+wheel changes the zoom by 0.1 per notch and saves it. Without Ctrl, the wheel
            // is left alone.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // The value is rounded to two decimals so that repeated steps of 0.1 do not
                // accumulate binary error, for example 1.0 + 0.1 + 0.1 = 1.2000000000000002.
                double value = Math.Round(uiScaleSlider.Value + (args.Delta > 0 ? 0.1 : -0.1), 2);
                uiScaleSlider.Value = value;
                // The value saved is the one read back from the slider, which keeps it between its
                // Minimum and Maximum.
                Parametres.SetParamZoom(uiScaleSlider.Value);
                AfficherTauxZoom();
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs args)
        {
            base.OnPreviewMouseDown(args);

            // Ctrl plus the middle button resets the zoom to 100 %.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                switch (args.MiddleButton)
                {
                    case MouseButtonState.Pressed:
                        RestoreScalingFactor(uiScaleSlider, args);
                        Parametres.SetParamZoom(uiScaleSlider.Value);
                        AfficherTauxZoom();

                        break;
                }
            }
        }

        private void RestoreScalingFactor(object sender, MouseButtonEventArgs args)
        {
            ((Slider)sender).Value = 1.00;
            Parametres.SetParamZoom(1.00);
            AfficherTauxZoom();

        }


        /// <summary>
        /// Méthode bouton plus click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonZoomPlus_Click(object sender, RoutedEventArgs e)
        {
            double value = Math.Round(uiScaleSlider.Value + 0.1, 2);
            uiScaleSlider.Value = value;
            Parametres.SetParamZoom(uiScaleSlider.Value);
            AfficherTauxZoom();
        }

        /// <summary>
        /// Méthode bouton Moins click.
        /// </summary>
        /// <param name="sender">L'expéditeur.</param>
        /// <param name="e">Les <see cref="RoutedEventArgs"/> instance contenant les données de l'événement.</param>
        private void ButtonZoomMoins_Click(object sender, RoutedEventArgs e)
        {
            double value = Math.Round(uiScaleSlider.Value - 0.1, 2);
            uiScaleSlider.Value = value;
            Parametres.SetParamZoom(uiScaleSlider.Value);
            AfficherTauxZoom();

        }

        /// <summary>
        /// Méthode afficher taux zoom.
        /// </summary>
        private void AfficherTauxZoom()
        {
            // The cast truncates rather than rounds, so 1.256 shows as 125%.
            ucZoomEcran.TextBlockTaux.Text = string.Format("{0}%", (int)(uiScaleSlider.Value * 100));
        }




        private void BasculerMode(bool repos)
        {
            // repos true means idle. The panels and the refresh and language buttons are usable
            // only when idle, so the selection cannot change during a run.
            ButtonRafraichir.Visibility = repos ? Visibility.Visible : Visibility.Hidden;
            StackPanelImport.IsEnabled = repos;
            StackPanelExport.IsEnabled = repos;
            StackPanelParametres.IsEnabled = repos;

            ButtonLangue.Visibility = repos ? Visibility.Visible : Visibility.Hidden;


            // The Synchro and Stop buttons swap using Collapsed, which frees their space. The
            // status elements use Hidden and keep their place in the layout.
            ButtonSynchro.Visibility = repos ? Visibility.Visible : Visibility.Collapsed;
            InfoSynchro.Visibility = repos ? Visibility.Hidden : Visibility.Visible;
            InfoPourcent.Visibility = repos ? Visibility.Hidden : Visibility.Visible;
            ProgressBarSynchro.Visibility = repos ? Visibility.Hidden : Visibility.Visible;
            ButtonStopSynchro.Visibility = repos ? Visibility.Collapsed : Visibility.Visible;
            ListeImport.Focus();

        }

        private void CheckBoxImport_Checked(object sender, RoutedEventArgs e)
        {
            // The null check covers a Checked event raised before StackPanelImport is assigned.
            if (StackPanelImport != null)
            {
                // Index 0 is skipped, as in AfficherNombreCanevasAppli. Each IsChecked change also
                // fires that control's own handler, which reloads the list. The final call covers
                // the case where no state changed.
                for (int i = 1; i < StackPanelImport.Children.Count; i++)
                {
                    ((UC.ucAppli)StackPanelImport.Children[i]).CheckBoxAppli.IsChecked = true;
                }
                ChargerListViewImport();
            }
        }

        private void CheckBoxImport_Unchecked(object sender, RoutedEventArgs e)
        {
            if (StackPanelImport != null)
            {
                for (int i = 1; i < StackPanelImport.Children.Count; i++)
                {
                    ((UC.ucAppli)StackPanelImport.Children[i]).CheckBoxAppli.IsChecked = false;
                }
                ChargerListViewImport();
            }
        }

        private void CheckBoxExport_Checked(object sender, RoutedEventArgs e)
        {

            if (StackPanelExport != null)
            {
                // There is no final reload here. Each checkbox that changes reloads the export
                // list through its own handler.
                for (int i = 1; i < StackPanelExport.Children.Count; i++)
                {
                    ((UC.ucAppli)StackPanelExport.Children[i]).CheckBoxAppli.IsChecked = true;
                }
            }
        }
        private void CheckBoxExport_Unchecked(object sender, RoutedEventArgs e)
        {
            if (StackPanelExport != null)
            {
                for (int i = 1; i < StackPanelExport.Children.Count; i++)
                {
                    ((UC.ucAppli)StackPanelExport.Children[i]).CheckBoxAppli.IsChecked = false;
                }
            }
        }

        private void ButtonRafraichir_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor shows while the splash reloads import, export and counts.
            Mouse.OverrideCursor = Cursors.Wait;
            SplashWindow sw = new SplashWindow() { Recharger = true, RechargerImport = true, RechargerExport = true };
            sw.ShowDialog();
            // Affiche la liste des canevas filtrés (import)
            ChargerListViewImport();
            // Affiche la liste des canevas filtrés (export)
            ChargerListViewExport();
            // affiche le nombre de canevas sur chaque appli
            AfficherNombreCanevasAppli();
            Mouse.OverrideCursor = null;
        }

        private void ButtonAfficherDefaut_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag holds the row's Defaut text. A null Tag makes ToString throw.
            string defaut = ((Button)sender).Tag.ToString();
            if (!string.IsNullOrWhiteSpace(defaut))
            {
                MessageBox.Show(defaut, "Alerte", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        private void ButtonLangue_Click(object sender, RoutedEventArgs e)
        {
            LanguageWindow win = new LanguageWindow();
            // The window is modal. A language change there shuts this application down.
            win.ShowDialog();
        }
    }
}
