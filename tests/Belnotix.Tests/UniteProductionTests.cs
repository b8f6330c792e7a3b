/*
 * Checks how Parametre and UniteProduction describe production units against the sample data of
 * the database activated by the shared "Base" fixture. Units 101 and 102 are expected with labels,
 * short codes, addresses with or without phone and fax, company number and footer. Units 103 and
 * 104 must come back as not found.
 */
using System.Collections.Generic;
using System.Linq;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    /// <summary>
    /// Classes in the xUnit collection "Base" share its fixture and do not run in parallel with
    /// each other.
    /// </summary>
    [Collection("Base")]
    public class UniteProductionTests
    {
        readonly Parametre _parametre = new Parametre();

        /// <summary>
        /// xUnit builds a new instance for each test, so Activer runs before every test and points
        /// the connection strings at the fixture's server before any query.
        /// </summary>
        public UniteProductionTests(BaseLocale baseLocale)
        {
            baseLocale.Activer();
        }

        [Fact]
        public void Parametre_DecritLUniteDeProduction()
        {
            Assert.Equal("PA1 Agence de Paris", _parametre.GetSbLibUnite_ByNumUnite(101));
            Assert.Equal("Agence de Paris", _parametre.GetLibUnite_ByNumUnite(101));
            Assert.Equal("PA1", _parametre.GetSbUnite_ByNumUnite(101));
            Assert.Equal("Belnotix\n12 rue de la Paix\n75002 PARIS CEDEX 02", _parametre.GetAdresseUnite_ByNumUnite(101, false));
            // Passing true appends the "Tél" and "Fax" lines after the three lines returned with
            // false.
            Assert.Equal("Belnotix\n12 rue de la Paix\n75002 PARIS CEDEX 02\nTél : 01 02 03 04 05\nFax : 01 02 03 04 06", _parametre.GetAdresseUnite_ByNumUnite(101, true));
            Assert.Equal(511, _parametre.GetNumSociete_ByNumUnite(102));
        }

        [Fact]
        public void GetBasDePage_ByNumUnite_LibelleDeLUniteSinonVariableDeSaSociete()
        {
            Assert.Equal("Belnotix SA - Agence de Paris", _parametre.GetBasDePage_ByNumUnite(101));
            // Unit 102 has no footer of its own in these expectations. It gets the head-office
            // footer of its company, and Variables returns the same value for that unit.
            Assert.Equal("Belnotix SIS - siège social", _parametre.GetBasDePage_ByNumUnite(102));
            Assert.Equal("Belnotix SIS - siège social", new Variables().GetBasDePage_ByNumUnite(102));
        }

        [Fact]
        public void UniteNonValideOuDUneAutreSociete_NEstPasTrouvee()
        {
            // The expected results for 103 and 104 are an empty list, an empty string, 0 and null.
            Assert.Empty(_parametre.GetUniteProd_ByNumUnite(new List<long> { 103, 104 }));
            Assert.Equal(string.Empty, _parametre.GetSbLibUnite_ByNumUnite(103));
            Assert.Equal(0, _parametre.GetNumSociete_ByNumUnite(104));
            Assert.Null(UniteProduction.Select(103));
        }

        [Fact]
        public void UniteProduction_Select_ChargeLesUnitesEtLeurResponsable()
        {
            // Unit 103 is dropped from the result. The list is sorted because the order returned
            // by Select is not asserted.
            List<UniteProduction> unites = UniteProduction.Select(new List<long> { 101, 102, 103 }).OrderBy(u => u.NumUnite).ToList();

            Assert.Equal(new long[] { 101, 102 }, unites.Select(u => u.NumUnite));
            Assert.Equal("MARTIN Jean", unites[0].NomResponsable);
            // string.Format calls ToString, which is expected to yield the unit label alone.
            Assert.Equal("Agence de Paris", string.Format("{0}", unites[0]));
            // These strings are matched exactly, including 101's trailing newline and the blank
            // line before 102's "Tél" line, so any change of layout fails here.
            Assert.Equal("12 rue de la Paix\n75002 PARIS CEDEX 02\n", unites[0].ToAdresseFormat());
            Assert.Equal("5 place Bellecour\n69002 LYON\n\nTél : 04 05 06 07 08", unites[1].ToAdresseFormatWithTelFax());
            Assert.Equal("Belnotix SA - Agence de Paris", unites[0].BasDePage);
            Assert.Equal("Belnotix SIS - siège social", unites[1].BasDePage);
        }
    }
}
