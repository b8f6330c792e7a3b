/*
 * Lets the user pick the interface language and set a zoom factor held by a slider. The
 * constructor loads the stored zoom into the slider and hooks double-click to reset it.
 * Ctrl+wheel, Ctrl+middle-click and the plus/minus buttons change the slider, then persist its
 * value through Parametres.SetParamZoom. Choosing a language other than the stored one writes it
 * to the XML configuration, starts a new instance of the running executable with the argument
 * RESTART, and shuts the current application down.
 */
using Belnotix.Synchro.Properties;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Belnotix.Synchro
{
    /// <summary>
    /// Logique d'interaction pour LanguageWindow.xaml
    /// </summary>
    public partial class LanguageWindow : Window
    {
        public LanguageWindow()
        {
            InitializeComponent();
            uiScaleSlider.Value = Parametres.GetParamZoom();
            AfficherTauxZoom();
            uiScaleSlider.MouseDoubleClick += RestoreScalingFactor;
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs args)
        {
            base.OnPreviewMouseWheel(args);

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // Each wheel notch moves the zoom by 0.1, whatever the size of Delta. Rounding to
                // two decimals stops float drift: 1.0 + 0.1 + 0.1 gives 1.2000000000000002
                // unrounded and 1.2 here.
                var value = Math.Round(uiScaleSlider.Value + (args.Delta > 0 ? 0.1 : -0.1), 2);

                uiScaleSlider.Value = value;
                // The slider's Value is read back instead of value, so any clamping the slider
                // applies to its Minimum and Maximum is what gets stored.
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
                    // The slider is passed as sender because RestoreScalingFactor casts sender to
                    // Slider.
                    RestoreScalingFactor(uiScaleSlider, args);
                    Parametres.SetParamZoom(uiScaleSlider.Value);
                    AfficherTauxZoom();
                }
        }

        /// <summary>
        /// Resets the zoom to 1, that is 100 %. When the method is hooked to MouseDoubleClick, the
        /// sender is the slider itself, and the cast relies on that.
        /// </summary>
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
        }

        void ButtonFR_Click(object sender, RoutedEventArgs e)
        {
            ModifierLangue("fr");
        }

        void ButtonEN_Click(object sender, RoutedEventArgs e)
        {
            ModifierLangue("en");
        }

        void ButtonNL_Click(object sender, RoutedEventArgs e)
        {
            ModifierLangue("nl");
        }

        void ModifierLangue(string nouvelleLangue)
        {
            ConfigXml c = new ConfigXml();
            // Nothing happens when the chosen code is already the stored language, and the restart
            // follows only a successful write.
            if (c.LireLangue() != nouvelleLangue)
            {
                if (c.EcrireLangue(nouvelleLangue))
                {
                    //Redemarrer l'application
                    string appliCompl = Assembly.GetExecutingAssembly().Location;
                    try
                    {
                        // Relaunches the file of the assembly that contains this code, passing
                        // RESTART as its only argument.
                        Process process = new Process
                        {
                            EnableRaisingEvents = false,
                            StartInfo =
                                        {
                                            FileName = appliCompl,
                                            Arguments = "RESTART",
                                        },
                        };
                        process.Start();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Runs whether or not Process.Start succeeded, because the empty catch
                        // swallows any launch failure; the current instance always shuts down
                        // after a successful language write.
                        System.Windows.Application.Current.Shutdown();
                    }
                }
            }
        }
    }
}
