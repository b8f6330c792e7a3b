/*
 * Drives the modal WinForms selection forms from inside their own message loop, using two timers.
 * One timer waits for a visible Select_base and runs the test's action on it. The other records
 * the title of every other visible form, such as a message box, then closes it. Piloter starts
 * both timers and then calls the opening method, which blocks until the form is closed. The
 * helpers reach controls by name and raise a link click through reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    [Collection("Base")]
    public class DialoguesTests
    {
        readonly Parametre _parametre = new Parametre();
        /// <summary>
        /// Titles of the message boxes closed by Piloter, in the order they appeared.
        /// </summary>
        readonly List<string> _messages = new List<string>();

        public DialoguesTests(BaseLocale baseLocale)
        {
            baseLocale.Activer();
        }

        /// <summary>
        /// Ouvre une fiche de sélection et la pilote une fois affichée ; les boîtes de message qu'elle ouvre sont notées (titre) puis fermées.
        /// La fiche est libérée une fois la sélection retournée
        /// </summary>
        List<DataRow> Piloter(Func<List<DataRow>> ouvrir, Action<Select_base> action)
        {
            // System.Windows.Forms.Timer ticks on the UI thread's message loop. A modal form keeps
            // pumping that loop, so both handlers keep running while ouvrir() blocks. Each ticks
            // every 100 ms.
            Timer pilote = new Timer { Interval = 100 }, messages = new Timer { Interval = 100 };
            Select_base pilotee = null;
            pilote.Tick += (s, e) =>
            {
                // Forms that are open but not yet shown are skipped until a later tick.
                Select_base fiche = Application.OpenForms.OfType<Select_base>().FirstOrDefault(f => f.Visible);
                if (fiche == null) return;
                // The timer is stopped before the action so that the action runs only once.
                pilote.Stop();
                pilotee = fiche;
                action(fiche);
            };
            messages.Tick += (s, e) =>
            {
                // ToList takes a copy because Close changes OpenForms during the loop. Select_base
                // is excluded so that the form under test is never closed here.
                foreach (Form message in Application.OpenForms.Cast<Form>().Where(f => !(f is Select_base) && f.Visible).ToList())
                {
                    _messages.Add(message.Text);
                    message.Close();
                }
            };
            pilote.Start();
            messages.Start();
            try
            {
                List<DataRow> selection = ouvrir();
                // Checks that the form was disposed once its selection was returned.
                Assert.True(pilotee.IsDisposed);
                return selection;
            }
            finally
            {
                // Disposing both timers in finally keeps them from ticking into the next test.
                pilote.Dispose();
                messages.Dispose();
            }
        }

        /// <summary>
        /// Looks only among the form's direct children, by control name.
        /// </summary>
        static T Controle<T>(Form fiche, string nom) where T : Control => (T)fiche.Controls[nom];

        static List<string> Lignes(Form fiche) => Controle<ListView>(fiche, "lvListe").Items.Cast<ListViewItem>().Select(l => l.Text).ToList();

        static void Tout(Form fiche)
        {
            LinkLabel tout = Controle<LinkLabel>(fiche, "lkTout");
            // OnLinkClicked is protected, so it is invoked through reflection. This raises
            // LinkClicked on the first link as a user click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tout, new object[] { new LinkLabelLinkClickedEventArgs(tout.Links[0]) });
        }

        [Fact]
        public void SelectAgence_ListeLesUnitesDuFiltreEtRetourneLaSelection()
        {
            List<string> filtrees = null, toutes = null;
            // The "lyon" filter shows one unit and the lkTout link shows both. Selecting the first
            // two items returns units 102 then 101, in list order.
            List<DataRow> selection = Piloter(() => _parametre.SelectAgence("lyon", true), fiche =>
            {
                filtrees = Lignes(fiche);
                Tout(fiche);
                toutes = Lignes(fiche);
                ListView liste = Controle<ListView>(fiche, "lvListe");
                liste.Items[0].Selected = true;
                liste.Items[1].Selected = true;
                Controle<Button>(fiche, "btOk").PerformClick();
            });

            Assert.Equal(new[] { "LY1" }, filtrees);
            Assert.Equal(new[] { "LY1", "PA1" }, toutes);
            Assert.Equal(new long[] { 102, 101 }, selection.Select(u => (long)u["NUMUNITE"]));
        }

        [Fact]
        public void UniteProduction_SelectFromIHM_RetourneLesUnitesChoisies()
        {
            List<UniteProduction> unites = null;
            Piloter(() =>
            {
                // SelectFromIHM returns unit objects rather than rows, so they are kept in a local
                // and ouvrir returns null.
                unites = UniteProduction.SelectFromIHM("paris", false);
                return null;
            }, fiche =>
            {
                Controle<ListView>(fiche, "lvListe").Items[0].Selected = true;
                Controle<Button>(fiche, "btOk").PerformClick();
            });

            Assert.Equal(new[] { "Agence de Paris" }, unites.Select(u => u.Libelle));
        }

        [Fact]
        public void SelectSalarie_RechercheParLeFiltreEtAnnulerNeRetourneRien()
        {
            List<string> trouves = null;
            List<DataRow> selection = Piloter(() => _parametre.SelectSalarie(string.Empty, false), fiche =>
            {
                // The typed filter takes effect only after btRafraichir. It finds the same order
                // number twice, once per subsidiary row. Cancel returns an empty selection even
                // though an item was selected.
                Controle<TextBox>(fiche, "txtFiltre").Text = "hélène";
                Controle<Button>(fiche, "btRafraichir").PerformClick();
                trouves = Lignes(fiche);
                Controle<ListView>(fiche, "lvListe").Items[0].Selected = true;
                Controle<Button>(fiche, "btAnnuler").PerformClick();
            });

            Assert.Equal(new[] { "00077", "00077" }, trouves);
            Assert.Empty(selection);
        }

        [Fact]
        public void SelectSalarie_FiltreVide_LaFicheLeSignale()
        {
            List<ActeurBelnotix> selection = null;
            List<string> lignes = null;
            Piloter(() =>
            {
                selection = ActeurBelnotix.SelectFromIHM(string.Empty, false);
                return null;
            }, fiche =>
            {
                // Refreshing with an empty filter opens a message box, which the messages timer
                // records and closes. The list stays empty, and OK then returns nothing.
                Controle<Button>(fiche, "btRafraichir").PerformClick();
                lignes = Lignes(fiche);
                Controle<Button>(fiche, "btOk").PerformClick();
            });

            Assert.Equal(new[] { "Recherche Acteur Belnotix" }, _messages);
            Assert.Empty(lignes);
            Assert.Empty(selection);
        }
    }
}
