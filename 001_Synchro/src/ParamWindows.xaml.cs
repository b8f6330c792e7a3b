/*
 * Shows one button per application in Parametres.CollectionApplications and edits the export rule
 * of the selected one. The first application in the collection is selected when the window opens.
 * Selecting an application reads its stored rule (1, 2 or 3) into three radio buttons, which are
 * disabled when the application has EditiqueCentralise set. Checking a radio button writes its
 * number back for the currently selected application. Zoom handling matches the language window,
 * except that the plus/minus buttons belong to the ucZoomEcran control, which also shows the
 * current percentage.
 */
using Belnotix.Synchro.Bibli;
using Belnotix.Synchro.Properties;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Belnotix.Synchro
{
    /// <summary>
    /// Logique d'interaction pour ParamWindows.xaml
    /// </summary>
    public partial class ParamWindows : Window
    {
        /// <summary>
        /// Name of the application whose rule is on screen; the radio Checked handlers write
        /// against it, so it must always name the application being displayed.
        /// </summary>
        string _NomAppliSelect;
        public ParamWindows()
        {
            InitializeComponent();
            Title = Parametres.AppliSynchroLibelle;
            ExpanderAppli.Header = Belnotix.Synchro.Properties.Resources.TitreFormParametres;
            uiScaleSlider.Value = Parametres.GetParamZoom();

            ChargerApplications();
            AfficherTauxZoom();
            uiScaleSlider.MouseDoubleClick += RestoreScalingFactor;
            ucZoomEcran.ButtonPlus.Click += ButtonZoomPlus_Click;
            ucZoomEcran.ButtonMoins.Click += ButtonZoomMoins_Click;
        }

        private void ChargerApplications()
        {
            Parametres.CollectionApplications.ForEach(app =>
            {
                Belnotix.Synchro.UC.ucAppliParam uc = new Belnotix.Synchro.UC.ucAppliParam(app.NomAppli, app.Logo);
                uc.ButtonAppli.Click += ButtonAppli_Click;
                StackPanelAppli.Children.Add(uc);
                // Only the first application keeps this slot, since every later one finds the
                // field already filled. With an empty collection it stays null and the panel opens
                // disabled.
                if (string.IsNullOrWhiteSpace(_NomAppliSelect))
                {
                    _NomAppliSelect = app.NomAppli;
                }
            });
            AfficherParametreAppli(_NomAppliSelect);
        }

        private void ButtonAppli_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag is taken as the application name. First() below throws if the name
            // matches no NomAppli in the collection.
            AfficherParametreAppli(((System.Windows.Controls.Button)sender).Tag.ToString());
        }

        private void AfficherParametreAppli(string nomAppli)
        {
            if (!string.IsNullOrWhiteSpace(nomAppli))
            {
                Belnotix.Synchro.Bibli.Application application = Parametres.CollectionApplications.Where(app => app.NomAppli == nomAppli).First();

                // Must be assigned before the IsChecked updates below: setting a radio to true
                // raises Checked, whose handler saves the rule for _NomAppliSelect. Assigned
                // afterwards, it would write the new rule onto the previously shown application.
                _NomAppliSelect = nomAppli;
                LabelNomAppli.Text = nomAppli;

                int ParamRegleExport = Parametres.GetParamRegleExport(nomAppli);
                LabelDenomination.IsEnabled = true;
                // A stored rule outside 1 to 3 leaves all three radios unchecked.
                RadioButtonOption1.IsChecked = (ParamRegleExport == 1);
                RadioButtonOption2.IsChecked = (ParamRegleExport == 2);
                RadioButtonOption3.IsChecked = (ParamRegleExport == 3);
                TextBlockRegle1.Text = application.EditiqueCentralise ? Belnotix.Synchro.Properties.Resources.Regle1CanevasValide_Impose : Belnotix.Synchro.Properties.Resources.Regle1CanevasValide;
                // When editing is centralised, the rule stays displayed but cannot be changed, and
                // the first option's text switches to its imposed wording.
                RadioButtonOption1.IsEnabled = !application.EditiqueCentralise;
                RadioButtonOption2.IsEnabled = !application.EditiqueCentralise;
                RadioButtonOption3.IsEnabled = !application.EditiqueCentralise;
            }
            else
            {
                // Empty or blank name: clears and disables every control. Unchecking raises no
                // Checked event, so no rule is written.
                LabelNomAppli.Text = string.Empty;
                LabelDenomination.IsEnabled = false;
                RadioButtonOption1.IsChecked = false;
                RadioButtonOption2.IsChecked = false;
                RadioButtonOption3.IsChecked = false;
                RadioButtonOption1.IsEnabled = false;
                RadioButtonOption2.IsEnabled = false;
                RadioButtonOption3.IsEnabled = false;
            }
        }

        private void MouseLeftButtonDown_Quitter(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void RadioButtonOption1_Checked(object sender, RoutedEventArgs e)
        {
            // Saves rule 1 for the current application. This also fires when
            // AfficherParametreAppli merely displays a stored 1, rewriting the same value.
            Parametres.SetParamRegleExport(_NomAppliSelect, 1);
        }

        private void RadioButtonOption2_Checked(object sender, RoutedEventArgs e)
        {
            Parametres.SetParamRegleExport(_NomAppliSelect, 2);
        }

        private void RadioButtonOption3_Checked(object sender, RoutedEventArgs e)
        {
            Parametres.SetParamRegleExport(_NomAppliSelect, 3);
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs args)
        {
            base.OnPreviewMouseWheel(args);

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // Steps of 0.1 per wheel notch, rounded to two decimals to avoid float drift, with
                // the slider's possibly clamped value being what is stored.
                var value = Math.Round(uiScaleSlider.Value + (args.Delta > 0 ? 0.1 : -0.1), 2);

                uiScaleSlider.Value = value;
                Parametres.SetParamZoom(uiScaleSlider.Value);
                AfficherTauxZoom();
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs args)
        {
            base.OnPreviewMouseDown(args);

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                if (args.MiddleButton == MouseButtonState.Pressed)
                {
                    // Reuses the double-click reset, passing the slider because the handler casts
                    // sender to Slider.
                    RestoreScalingFactor(uiScaleSlider, args);
                    Parametres.SetParamZoom(uiScaleSlider.Value);
                    AfficherTauxZoom();
                }
        }

        void RestoreScalingFactor(object sender, MouseButtonEventArgs args)
        {
            var slider = (Slider)sender;
            slider.Value = 1;
            Parametres.SetParamZoom(1);
            AfficherTauxZoom();
        }

        void ButtonZoomPlus_Click(object sender, RoutedEventArgs e)
        {
            var value = Math.Round(uiScaleSlider.Value + .1, 2);

            uiScaleSlider.Value = value;
            Parametres.SetParamZoom(uiScaleSlider.Value);
            AfficherTauxZoom();
        }

        void ButtonZoomMoins_Click(object sender, RoutedEventArgs e)
        {
            var value = Math.Round(uiScaleSlider.Value - .1, 2);

            uiScaleSlider.Value = value;
            Parametres.SetParamZoom(uiScaleSlider.Value);
            AfficherTauxZoom();
        }

        private void AfficherTauxZoom()
        {
            // The cast truncates toward zero; a zoom of 1.25 displays as "125%".
            ucZoomEcran.TextBlockTaux.Text = $"{(int)(uiScaleSlider.Value * 100)}%";
        }

        private void ButtonRetour_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
