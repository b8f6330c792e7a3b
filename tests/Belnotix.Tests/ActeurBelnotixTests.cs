/*
 * Tests actor lookups against the local database that the shared "Base" fixture installs. Each
 * test gets a new instance, so the constructor calls Activer before every test. The tests cover
 * lookups by filter, by order number and by network identity, how the subsidiary is chosen when an
 * actor has several rows, and the centralized-editique rule for the current user.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection share one BaseLocale instance and do not run in parallel
    /// with each other.
    /// </summary>
    [Collection("Base")]
    public class ActeurBelnotixTests
    {
        readonly BaseLocale _base;
        readonly Parametre _parametre = new Parametre();

        public ActeurBelnotixTests(BaseLocale baseLocale)
        {
            _base = baseLocale;
            _base.Activer();
        }

        [Fact]
        public void Parametre_RechercheLesActeurs()
        {
            // The filter matches two rows of the same actor, told apart by CODEFILIALE. An empty
            // filter returns all five actors in the sample data.
            Assert.Equal(new[] { "AN", "I" }, _parametre.GetListeSalarie("durand").Select(a => (string)a["CODEFILIALE"]));
            Assert.Equal(5, _parametre.GetListeSalarie(string.Empty).Count);
            Assert.Equal("00077", _parametre.GetNumOrdre_byUserName("HDURAND"));
            // An unknown user name gives an empty string, not null.
            Assert.Equal(string.Empty, _parametre.GetNumOrdre_byUserName("inconnu"));
            Assert.Equal("DURAND Hélène", _parametre.GetNomPrenomSalarie_ByNumOrdre("00077"));
            Assert.Equal(102, _parametre.GetNumUnite_ByNumOrdre("00077"));
            // 0 is returned for an actor that has no unit.
            Assert.Equal(0, _parametre.GetNumUnite_ByNumOrdre("00088"));
        }

        [Fact]
        public void ActeurBelnotix_Select_ChoisitLaFilialeSPuisANPuisI()
        {
            // With no subsidiary given, S wins over AN, which wins over I. Naming AN picks that
            // row of an actor who also has S. An unknown number gives null, and the one-argument
            // overload returns every row of the number.
            Assert.Equal("S", ActeurBelnotix.Select("00042", string.Empty).CodeFiliale);
            Assert.Equal("AN", ActeurBelnotix.Select("00077", string.Empty).CodeFiliale);
            Assert.Equal("I", ActeurBelnotix.Select("00088", string.Empty).CodeFiliale);
            Assert.Equal("jmartin2", ActeurBelnotix.Select("00042", "AN").NomReseau);
            Assert.Null(ActeurBelnotix.Select("00099", string.Empty));
            Assert.Equal(2, ActeurBelnotix.Select("00042").Count);
        }

        [Fact]
        public void ActeurBelnotix_SelectIdentiteReseau()
        {
            ActeurBelnotix acteur = ActeurBelnotix.SelectIdentiteReseau("BELNOTIX\\hdurand");

            Assert.Equal("00077", acteur.NumeroOrdre);
            Assert.Equal("BELNOTIX\\hdurand", acteur.IdentiteReseau);
            Assert.Equal(102, acteur.NumUnite);
            Assert.Equal("DURAND Hélène", string.Format("{0}", acteur));
            Assert.Null(ActeurBelnotix.SelectIdentiteReseau("AUTRE\\hdurand"));
            Assert.Equal("00077", ActeurBelnotix.SelectIdentiteReseau("hdurand")?.NumeroOrdre);
        }

        [Fact]
        public void GetEditiqueCentralise_byCurrentUser_SelonLaClauseDeLaVariableDeLApplication()
        {
            // Adds an actor whose domain and user name are those of the account running the tests,
            // so the "current user" lookups find this row.
            _base.Executer(Constantes.DefautConnectionStringLocal,
                "insert into ACTEUR_BELNOTIX (CODEFILIALE, NOORDRE, ORGSA, NOM, DOMAINE, USERNAME) values ('S', '00999', 'PAR', 'POSTE', @Domaine, @Nom)",
                new SqlParameter("@Domaine", Environment.UserDomainName), new SqlParameter("@Nom", Environment.UserName));
            // The finally block removes the added row even when an assertion fails, so later tests
            // in the collection do not see it.
            try
            {
                // The variable's value is a clause on ORGSA. The inserted actor has ORGSA 'PAR',
                // so the TESTLYON application is false for this user, and an application with no
                // variable is false too.
                new Variables().EcrireVariableEnLocal("EDITIQUE_CENTRALISE_TESTLYON", "ORGSA='LYO'");

                Assert.True(_parametre.GetEditiqueCentralise_byCurrentUser("RAPSO"));
                Assert.False(_parametre.GetEditiqueCentralise_byCurrentUser("TESTLYON"));
                Assert.False(_parametre.GetEditiqueCentralise_byCurrentUser("ABSENTE"));

                // Once the domain no longer matches, RAPSO is still expected to be true.
                _base.Executer(Constantes.DefautConnectionStringLocal, "update ACTEUR_BELNOTIX set DOMAINE = 'AUTRE' where NOORDRE = '00999'");
                Assert.True(_parametre.GetEditiqueCentralise_byCurrentUser("RAPSO"));
            }
            finally
            {
                _base.Executer(Constantes.DefautConnectionStringLocal, "delete from ACTEUR_BELNOTIX where NOORDRE = '00999'");
            }
            Assert.Equal("http://localhost/editique/refdoc/C-123", _parametre.GetUrlPortailEditique_byRefDoc("C-123"));
        }
    }
}
