/*
 * Tests MiseAJourLocal against a new ServeurSql created and disposed in each test. Both tests
 * finish by calling Activer on the shared fixture in a finally block, so the rest of the
 * collection goes back to the shared base. The first test covers the first install, the skip when
 * the local copy is current, and a full recopy after the server's update date moves forward. The
 * second starts from an older UNITE_PROD table and checks that its structure is upgraded.
 */
using System;
using System.Data;
using System.Linq;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    [Collection("Base")]
    public class ImportExportTests
    {
        readonly BaseLocale _base;

        public ImportExportTests(BaseLocale baseLocale)
        {
            _base = baseLocale;
        }

        [Fact]
        public void MiseAJourLocal_InstalleLaBaseLocaleEtCopieLesDonneesDuServeurPlusRecent()
        {
            using (ServeurSql serveur = new ServeurSql())
            {
                try
                {
                    // Before the update only one user table exists; afterwards there are six, and
                    // the rows of the sample data have been copied.
                    Assert.Equal(1, serveur.Lire("select * from sysobjects where type = 'U'").Rows.Count);

                    new ImportExport().MiseAJourLocal();

                    Assert.Equal(6, serveur.Lire("select * from sysobjects where type = 'U'").Rows.Count);
                    Assert.Equal(4, serveur.Lire("select * from UNITE_PROD").Rows.Count);
                    Assert.Equal(5, serveur.Lire("select * from ACTEUR_BELNOTIX").Rows.Count);
                    Assert.Equal(4, serveur.Lire("select * from LISTE_TABLE").Rows.Count);
                    Variables variables = new Variables();
                    // After the copy, the local update date matches the server's, and the server
                    // code name and the local base version are recorded.
                    Assert.Equal(new DateTime(2026, 11, 30, 8, 0, 0), variables.LireVariableEnLocal(Constantes.VarName_DateMajLocal, DateTime.MinValue));
                    Assert.Equal("EXEMPLE", variables.LireVariableEnLocal(Constantes.VarName_CodeBaseServeur, string.Empty));
                    Assert.Equal(5, variables.GetVersionBaseLocale());

                    // à jour : rien n'est recopié
                    serveur.Executer(Constantes.DefautConnectionStringLocal, "delete from UNITE_PROD where NUMUNITE = 102");
                    // A unit deleted locally stays deleted, proving that nothing is copied while
                    // the dates are equal.
                    new ImportExport().MiseAJourLocal();
                    Assert.Equal(3, serveur.Lire("select * from UNITE_PROD").Rows.Count);

                    // le serveur a été mis à jour depuis : tout est recopié
                    serveur.Executer(Constantes.DefautConnectionStringServeur, "update VARIABLE set VALEUR_DAT = '2026-12-01 09:30:00' where VARIABLE = 'PARAM_DATEMAJ_SERVEUR'");
                    new ImportExport().MiseAJourLocal();
                    Assert.Equal(4, serveur.Lire("select * from UNITE_PROD").Rows.Count);
                    Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), variables.LireVariableEnLocal(Constantes.VarName_DateMajLocal, DateTime.MinValue));
                }
                finally
                {
                    // Runs even when an assertion fails, so the remaining tests use the shared
                    // base again.
                    _base.Activer();
                }
            }
        }
    
        [Fact]
        public void MiseAJourLocal_MetAJourLaStructureDUneAncienneBaseLocale()
        {
            using (ServeurSql serveur = new ServeurSql())
            {
                try
                {
                    // Old layout: the column NUMINITE_MERE, LIBELLE as varchar(50), and an index
                    // on LIBELLE.
                    serveur.Executer(Constantes.DefautConnectionStringLocal, @"create table UNITE_PROD (
                        NUMUNITE bigint not null, ORGSA_IRIS varchar(5) null, ORGSA varchar(5) null, LIBELLE varchar(50) null,
                        ADR1 varchar(50) null, ADR2 varchar(50) null, ADR3 varchar(50) null, ADR4 varchar(50) null,
                        CP varchar(5) null, VILLE_CEDEX varchar(50) null, COMMUNE varchar(50) null, TEL varchar(20) null, FAX varchar(20) null,
                        EMAIL varchar(100) null, F_VALIDE bit null, CODECOFRAC varchar(20) null, NUMREGION bigint null, LIB_REGION varchar(100) null,
                        NUMSOCIETE bigint null, LIB_SOCIETE varchar(100) null, CODEFILIALE varchar(2) null, LIB_FILIALE varchar(100) null,
                        NUMINITE_MERE bigint null, LIB_BASPAGE varchar(2000) null, NORESP varchar(5) null,
                        constraint PK_UNITE_PROD primary key (NUMUNITE))
                    create index IDX_UNITE_LIBELLE on UNITE_PROD (LIBELLE ASC)");

                    new ImportExport().MiseAJourLocal();

                    // The update must rename NUMINITE_MERE to NUMUNITE_MERE, widen LIBELLE to 100
                    // and keep the index. The footer lookup must then work on the upgraded table.
                    DataTable colonnes = serveur.Lire("select name, length from syscolumns where id = object_id('UNITE_PROD')");
                    Assert.DoesNotContain("NUMINITE_MERE", colonnes.Rows.Cast<DataRow>().Select(c => (string)c["name"]));
                    Assert.Contains("NUMUNITE_MERE", colonnes.Rows.Cast<DataRow>().Select(c => (string)c["name"]));
                    Assert.Equal(100, colonnes.Rows.Cast<DataRow>().Where(c => (string)c["name"] == "LIBELLE").Select(c => Convert.ToInt32(c["length"])).Single());
                    Assert.Equal(1, serveur.Lire("select * from sysindexes where name = 'IDX_UNITE_LIBELLE'").Rows.Count);
                    Assert.Equal("Belnotix SA - Agence de Paris", new Parametre().GetBasDePage_ByNumUnite(101));
                }
                finally
                {
                    _base.Activer();
                }
            }
        }
    }
}
