/*
 * Creates and refreshes a local SQL Server parameters database from a central server.
 * MiseAJourLocal runs five steps in a fixed order, each only if the one before returned true:
 * create the database, create missing tables and indexes, reshape older column layouts, seed list
 * and version rows, then copy reference data and shared variables from the server. The copy step
 * reads the server's table list and replaces each flagged local table wholesale through
 * SqlBulkCopy, after aligning its columns to the local schema. It then rewrites the local 'S'
 * variables from the server's. Whether the copy runs at all depends on two stored dates, one on
 * the server and one locally. Every script goes through ExecuteScriptSql, which opens its own
 * connection per call and turns command errors into false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace Belnotix.Classes.Parametres
{
    public class ImportExport : IDisposable
    {

        /// <summary>
        /// Each step runs only when the one before it returned true, so a database that cannot be
        /// created stops table creation, and so on down to the data copy. The final flag is kept in
        /// this method and not passed back.
        /// </summary>
        public void MiseAJourLocal()
        {
            bool _succes = CreateBaseLocale();
            if (_succes) _succes = CreateTableLocale();
            if (_succes) _succes = MajStructureLocale();
            if (_succes) _succes = MajDataInitLocale();
            if (_succes) _succes = MajDataLocal();
        }

        #region Methodes privees
        /// <summary>
        /// Retourne vrai si la base locale est présente
        /// </summary>
        /// <returns></returns>
        private bool IsBaseLocaleExist()
        {
            // Switching to the database succeeds only if it exists and the login can enter it, so
            // the command's success doubles as the existence test. The command is sent on the
            // master connection, and ExecuteScriptSql closes that connection straight after.
            return ExecuteScriptSql(Constantes.MasterConnectionStringLocal, @"use parametre");
        }

        /// <summary>
        /// When the database is missing, it is created on the master connection. Its primary file
        /// is then set to 20 MB with 10 MB growth and no size cap, and the BUILTIN\Utilisateurs
        /// Windows group is made db_owner through a login and a user, each created only if absent.
        /// </summary>
        private bool CreateBaseLocale()
        {
            bool bBaseLocaleExist = IsBaseLocaleExist();

            if (!bBaseLocaleExist)
            {
                //on la créé        
                bBaseLocaleExist = ExecuteScriptSql(Constantes.MasterConnectionStringLocal, @"create database PARAMETRE");

                // The resize and permission script runs on the default local connection, and only
                // after the create command succeeded.
                if (bBaseLocaleExist)
                {
                    //on l'agrandit
                    bBaseLocaleExist = ExecuteScriptSql(Constantes.DefautConnectionStringLocal, @"
                            ALTER DATABASE PARAMETRE MODIFY FILE
                            (
	                            NAME = PARAMETRE,
                                SIZE = 20MB,
                                MAXSIZE = UNLIMITED,
                                FILEGROWTH = 10MB
                            );
                            if not exists (select 1 from sys.server_principals where name = N'BUILTIN\Utilisateurs')
                                create login [BUILTIN\Utilisateurs] from windows
                            if not exists (select 1 from sys.database_principals where name = N'BUILTIN\Utilisateurs')
                                create user [BUILTIN\Utilisateurs] for login [BUILTIN\Utilisateurs]
                            execute sp_addrolemember 'db_owner', 'BUILTIN\Utilisateurs'
                            ");
                }

                //on récupère l'indication que la base est prersente en partant du principe qu'il s'est exécuté sans erreur au dessus
                bBaseLocaleExist = IsBaseLocaleExist();
            }

            // Inside the creation branch the flag is reset by a fresh existence check. A failed
            // resize or permission script therefore does not make this method return false, as
            // long as the database itself can be entered.
            return bBaseLocaleExist;
        }

        /// <summary>
        /// Runs one batch in which each table and index is created only when sysobjects or
        /// sysindexes shows it absent, so the script can run on every start. An existing table is
        /// never altered here; MajStructureLocale does that afterwards.
        /// </summary>
        private bool CreateTableLocale()
        {
            // The indid range 1 to 254 skips the heap entry (0) and the text/image entry (255)
            // that sysindexes also holds for a table, so only real indexes are matched by name.
            string sSQL = @"if not exists (select 1 from sysobjects where id = object_id('UNITE_PROD') and type = 'U')
            begin
                /*==============================================================*/
                /* Table : UNITE_PROD                                           */
                /*==============================================================*/
                create table UNITE_PROD (
                    NUMUNITE             bigint               not null,
                    ORGSA_IRIS           varchar(5)           null,
                    ORGSA                varchar(5)           null,
                    LIBELLE              varchar(100)          null,
                    ADR1                 varchar(100)          null,
                    ADR2                 varchar(100)          null,
                    ADR3                 varchar(100)          null,
                    ADR4                 varchar(100)          null,
                    CP                   varchar(5)           null,
                    VILLE_CEDEX          varchar(50)          null,
                    COMMUNE              varchar(50)          null,
                    TEL                  varchar(20)          null,
                    FAX                  varchar(20)          null,
                    EMAIL                varchar(100)         null,
                    F_VALIDE             bit                  null,
                    CODECOFRAC           varchar(20)          null,
                    NUMREGION            bigint               null,
                    LIB_REGION           varchar(100)         null,
                    NUMSOCIETE           bigint               null,
                    LIB_SOCIETE          varchar(100)         null,
                    CODEFILIALE          varchar(2)           null,
                    LIB_FILIALE          varchar(100)         null,
                    NUMUNITE_MERE        bigint               null,
                    LIB_BASPAGE          varchar(2000)        null,
                    NORESP               varchar(5)           null,
                    constraint PK_UNITE_PROD primary key  (NUMUNITE)
                )
            end

            if not exists (select 1 from sysindexes where id = object_id('UNITE_PROD') and name = 'IDX_UNITE_ORGSAIRIS' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_UNITE_ORGSAIRIS                                  */
                /*==============================================================*/
                create   index IDX_UNITE_ORGSAIRIS on UNITE_PROD (
                ORGSA_IRIS ASC
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('UNITE_PROD') and name = 'IDX_UNITE_LIBELLE' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_UNITE_LIBELLE                                    */
                /*==============================================================*/
                create   index IDX_UNITE_LIBELLE on UNITE_PROD (
                LIBELLE ASC
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('UNITE_PROD') and name = 'IDX_UNITE_VALIDE' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_UNITE_VALIDE                                     */
                /*==============================================================*/
                create   index IDX_UNITE_VALIDE on UNITE_PROD (
                F_VALIDE ASC
                )
            end
            
            if not exists (select 1 from sysobjects where id = object_id('ACTEUR_BELNOTIX') and type = 'U')
            begin
                /*==============================================================*/
                /* Table : ACTEUR_BELNOTIX                                       */
                /*==============================================================*/
                create table ACTEUR_BELNOTIX (
                    CODEFILIALE          varchar(2)           not null,
                    NOORDRE              varchar(9)           not null,
                    ORGSA                varchar(5)           null,
                    CIVILITE             varchar(3)           null,
                    NOM                  varchar(30)          null,
                    PRENOM               varchar(30)          null,
                    TEL                  varchar(20)          null,
                    TEL_PORTABLE         varchar(20)          null,
                    FAX                  varchar(20)          null,
                    EMAIL                varchar(100)         null,
                    DOMAINE              varchar(30)          null,
                    USERNAME             varchar(50)          null,
                    NUMUNITE             bigint               null,
                    constraint PK_ACTEUR_BELNOTIX primary key  (CODEFILIALE, NOORDRE)
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('ACTEUR_BELNOTIX') and name = 'IDX_ACTEUR_ORGSA' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_ACTEUR_ORGSA                                     */
                /*==============================================================*/
                create   index IDX_ACTEUR_ORGSA on ACTEUR_BELNOTIX (
                ORGSA ASC
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('ACTEUR_BELNOTIX') and name = 'IDX_ACTEUR_NOM' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_ACTEUR_NOM                                       */
                /*==============================================================*/
                create   index IDX_ACTEUR_NOM on ACTEUR_BELNOTIX (
                NOM ASC
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('ACTEUR_BELNOTIX') and name = 'IDX_ACTEUR_PRENOM' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_ACTEUR_PRENOM                                    */
                /*==============================================================*/
                create   index IDX_ACTEUR_PRENOM on ACTEUR_BELNOTIX (
                PRENOM ASC
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('ACTEUR_BELNOTIX') and name = 'IDX_ACTEUR_USERNAME' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_ACTEUR_USERNAME                                  */
                /*==============================================================*/
                create   index IDX_ACTEUR_USERNAME on ACTEUR_BELNOTIX (
                USERNAME ASC
                )
            end
            
            if not exists (select 1 from sysindexes where id = object_id('ACTEUR_BELNOTIX') and name = 'IDX_ACTEUR_NUMUNITE' and indid > 0 and indid < 255)
            begin
                /*==============================================================*/
                /* Index : IDX_ACTEUR_NUMUNITE                                  */
                /*==============================================================*/
                create   index IDX_ACTEUR_NUMUNITE on ACTEUR_BELNOTIX (
                NUMUNITE ASC
                )
            end
            
            if not exists (select 1 from sysobjects where id = object_id('VARIABLE') and type = 'U')
            begin
                /*==============================================================*/
                /* Table : VARIABLE                                             */
                /*==============================================================*/
                create table VARIABLE (
                    VARIABLE             varchar(50)          not null,
                    PERIMETRE            varchar(1)           null,
                    VAR_TYPE             varchar(4)           null,
                    VAR_LONG             int                  null,
                    VAR_DEC              int                  null,
                    VALEUR_TXT           varchar(2000)        null,
                    DEFAUT_TXT           varchar(2000)        null,
                    CHOIX_TXT            varchar(2000)        null,
                    VALEUR_BIT           bit                  null,
                    DEFAUT_BIT           bit                  null,
                    VALEUR_NUM           real                 null,
                    DEFAUT_NUM           real                 null,
                    VALEUR_DAT           datetime             null,
                    DEFAUT_DAT           datetime             null,
                    VALEUR_IMG           image                null,
                    DEFAUT_IMG           image                null,
                    constraint PK_VARIABLE primary key  (VARIABLE)
                )
            end
            
            if not exists (select 1 from sysobjects where id = object_id('LISTE_TABLE') and type = 'U')
            begin
                /*==============================================================*/
                /* Table : LISTE_TABLE                                          */
                /*==============================================================*/
                create table LISTE_TABLE (
                    NOM_TABLE            varchar(20)          not null,
                    PROD                 bit                  not null,
                    REF                  bit                  not null
                )
            end

            if not exists (select 1 from sysobjects where id = object_id('ACCREDITE') and type = 'U')
            begin
                /*==============================================================*/
                /* Table : ACCREDITE                                            */
                /*==============================================================*/
                create table ACCREDITE (
                    NUMUNITE             bigint               not null,
                    NUMRAPSO             bigint               not null,
                    constraint PK_ACCREDITE primary key  (NUMUNITE, NUMRAPSO)
                )
            end

            if not exists (select 1 from sysobjects where id = object_id('EXCEPTIONS') and type = 'U')
            begin
                /*==============================================================*/
                /* Table : EXCEPTIONS                                           */
                /*==============================================================*/
                CREATE TABLE [dbo].[EXCEPTIONS](
	                [NUMUNITE] [bigint] NOT NULL,
	                [DOSSIER_LIBRE] [bit] NOT NULL CONSTRAINT [DF_EXCEPTIONS_DOSSIER_LIBRE]  DEFAULT ((0)),
	                [CHRONO_LIBRE] [bit] NOT NULL CONSTRAINT [DF_EXCEPTIONS_CHRONO_LIBRE]  DEFAULT ((0)),
	                [RAPPORT_LIBRE] [bit] NOT NULL CONSTRAINT [DF_EXCEPTIONS_RAPPORT_LIBRE]  DEFAULT ((0)),
	                    CONSTRAINT [PK_EXCEPTIONS] PRIMARY KEY CLUSTERED 
	                (
		                [NUMUNITE] ASC
	                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
	                ) ON [PRIMARY]

                EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Désigne si il doit y avoir une vérification du dossier' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'EXCEPTIONS', @level2type=N'COLUMN',@level2name=N'DOSSIER_LIBRE'
                EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Désigne si le Chrono est libre (non utilisation de l''automation)' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'EXCEPTIONS', @level2type=N'COLUMN',@level2name=N'CHRONO_LIBRE'
                EXEC sys.sp_addextendedproperty @name=N'MS_Description', @value=N'Désigne si le rapport doit rester libre en saisie' , @level0type=N'SCHEMA',@level0name=N'dbo', @level1type=N'TABLE',@level1name=N'EXCEPTIONS', @level2type=N'COLUMN',@level2name=N'RAPPORT_LIBRE'
            end";

            // The script is a single batch with no GO separators and no transaction. An error
            // makes ExecuteScriptSql return false, which stops the chain in MiseAJourLocal, but
            // statements that already ran stay applied.
            return ExecuteScriptSql(Constantes.DefautConnectionStringLocal, sSQL);
        }

        /// <summary>
        /// Brings tables created by earlier layouts up to the current shape. Every statement is
        /// guarded, so running it again changes nothing once the columns match.
        /// </summary>
        private bool MajStructureLocale()
        {
            // When a column named NUMINITE_MERE is found, it is dropped along with LIB_BASPAGE and
            // NORESP, and their data is not kept. The checks below then add NUMUNITE_MERE,
            // LIB_BASPAGE and NORESP back as empty nullable columns. Col_Length gives bytes, which
            // equals characters for varchar: a varchar(50) LIBELLE gives 50 and is widened to 100,
            // while varchar(100) or wider is left alone.
            string sSQL = @"
            if exists (select 1 from syscolumns where id = object_id('UNITE_PROD') and name = 'NUMINITE_MERE')
            begin
                alter table UNITE_PROD drop column NUMINITE_MERE
                alter table UNITE_PROD drop column LIB_BASPAGE
                alter table UNITE_PROD drop column NORESP
            end

            if not exists (select 1 from syscolumns where id = object_id('UNITE_PROD') and name = 'NUMUNITE_MERE')
                alter table UNITE_PROD add NUMUNITE_MERE bigint NULL                         

            if not exists (select 1 from syscolumns where id = object_id('UNITE_PROD') and name = 'LIB_BASPAGE')
                alter table UNITE_PROD add LIB_BASPAGE varchar(2000) NULL

            if not exists (select 1 from syscolumns where id = object_id('UNITE_PROD') and name = 'NORESP')
                alter table UNITE_PROD add NORESP varchar(5) null

            IF Col_Length('UNITE_PROD','LIBELLE') < 100 alter table UNITE_PROD alter column LIBELLE varchar(100) null
            IF Col_Length('UNITE_PROD','ADR1') < 100 alter table UNITE_PROD alter column ADR1 varchar(100) null
            IF Col_Length('UNITE_PROD','ADR2') < 100 alter table UNITE_PROD alter column ADR2 varchar(100) null
            IF Col_Length('UNITE_PROD','ADR3') < 100 alter table UNITE_PROD alter column ADR3 varchar(100) null
            IF Col_Length('UNITE_PROD','ADR4') < 100 alter table UNITE_PROD alter column ADR4 varchar(100) null
            ";

            return ExecuteScriptSql(Constantes.DefautConnectionStringLocal, sSQL);
        }

        /// <summary>
        /// Seeds the rows that must exist before the first data copy: one LISTE_TABLE entry per
        /// local table, the server connection-string variable in perimeter 'S', and the local
        /// schema version. Each insert is guarded by a not-exists check, so rows already present
        /// keep their values.
        /// </summary>
        private bool MajDataInitLocale()
        {
            // VARIABLE is flagged PROD=1, REF=0 and every other table REF=1. MiseAJourStandard
            // copies only REF tables, but it reads those flags from the server's LISTE_TABLE, not
            // from these local rows.
            string sSQL = @"/*================================*/
            /*          LISTE_TABLE           */
            /*================================*/
            if not exists (select 1 from LISTE_TABLE where NOM_TABLE='VARIABLE')
	            insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('VARIABLE',1,0)
            
            if not exists (select 1 from LISTE_TABLE where NOM_TABLE='UNITE_PROD')
	            insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('UNITE_PROD',0,1)
            
            if not exists (select 1 from LISTE_TABLE where NOM_TABLE='ACTEUR_BELNOTIX')
	            insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('ACTEUR_BELNOTIX',0,1)
            
            if not exists (select 1 from LISTE_TABLE where NOM_TABLE='ACCREDITE')
	            insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('ACCREDITE',0,1)
            
            if not exists (select 1 from LISTE_TABLE where NOM_TABLE='LISTE_TABLE')
	            insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('LISTE_TABLE',0,1)
            
            if not exists (select 1 from LISTE_TABLE where NOM_TABLE='EXCEPTIONS')
	            insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('EXCEPTIONS', 0, 1)

            /*================================*/
            /* VARIABLE : Base de données     */
            /*================================*/
            if not exists (select 1 from VARIABLE where VARIABLE='PARAM_CONNECTIONSTRING_SERVEUR' and PERIMETRE='S')
	            insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT)
	            values ('PARAM_CONNECTIONSTRING_SERVEUR', 'S', 'TXT', 'Data Source=sql-param.example;Initial Catalog=Parametre;User ID=<USER_ID>;Password=<PASSWORD>;Persist Security Info=True')

            /*================================*/
            /*   MISE A JOUR DE LA VERSION    */
            /*================================*/
            declare @VersionBase bigint;
            set @VersionBase = 5

            if not exists (select 1 from VARIABLE where VARIABLE='PARAM_VERSION_BASE_LOCAL')
	            insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_NUM) values ('PARAM_VERSION_BASE_LOCAL', 'L', 'NUM', @VersionBase)
            else
	            update VARIABLE set VAR_TYPE='NUM', VALEUR_NUM=@VersionBase where VARIABLE='PARAM_VERSION_BASE_LOCAL' and (VALEUR_NUM<@VersionBase or VALEUR_NUM is null)
            ";
            // The version variable is inserted as 5 when missing and is otherwise only ever
            // raised. A stored 3 or null becomes 5, while a stored 6 stays 6.
            return ExecuteScriptSql(Constantes.DefautConnectionStringLocal, sSQL);
        }

        /// <summary>
        /// Copies server data only when IsDataAJour says the local copy is older. It then returns a
        /// fresh check, so it returns false when the stored local date still trails the server date
        /// after the copy.
        /// </summary>
        private bool MajDataLocal()
        {
            if (!IsDataAJour())
            {
                Variables vClasse = new Variables();

                // The server date is read before copying, and this same value is written as the
                // local date at the end. A server date changed during the copy therefore leaves
                // the local date older, and the next call refreshes again.
                DateTime dtMajServeur = vClasse.LireVariableSurServeur(Constantes.VarName_DateMajServeur, DateTime.Now);

                string ConnectionStringLocal = Constantes.DefautConnectionStringLocal;
                // Read once here, with Constantes.DefautConnectionStringServeur passed as the
                // default, before MiseAJourVariable rewrites the local 'S' variables. The same
                // string then serves both copy steps.
                string ConnectionStringServeur = vClasse.LireVariableEnLocal(Constantes.VarName_ConnectionStringServeur, Constantes.DefautConnectionStringServeur);

                // Tables are copied before variables. Neither method returns a status, and an
                // exception from either one ends this method before the local date is written.
                MiseAJourStandard(ConnectionStringServeur, ConnectionStringLocal);
                MiseAJourVariable(ConnectionStringServeur, ConnectionStringLocal);

                // Stored under perimeter 'L' with type DATE, so SetVariableEnLocal writes it into
                // VALEUR_DAT and MiseAJourVariable's delete of 'S' rows leaves it alone.
                SetVariableEnLocal(Constantes.VarName_DateMajLocal, "L", "DATE", dtMajServeur);
            }

            return IsDataAJour();
        }

        /// <summary>
        /// Local counts as current when its date is equal to or later than the server's. For
        /// example, server 10:00 against local 09:00 gives false and triggers a refresh in
        /// MajDataLocal, while equal times give true. Each call queries the server again.
        /// </summary>
        private bool IsDataAJour()
        {
            Variables vClasse = new Variables();

            DateTime dtMajServeur = vClasse.LireVariableSurServeur(Constantes.VarName_DateMajServeur, DateTime.Now);
            DateTime dtMajLocal = vClasse.LireVariableEnLocal(Constantes.VarName_DateMajLocal, DateTime.MinValue);

            return dtMajLocal >= dtMajServeur;
        }

        /// <summary>
        /// Replaces the local variables of perimeter 'S' with the ones read from the server. The
        /// local 'S' rows are deleted first, then each server row is written back through
        /// SetVariableEnLocal. Rows in perimeter 'L', such as the refresh date and schema version,
        /// are not touched.
        /// </summary>
        private void MiseAJourVariable(string ConnectionStringServeur, string ConnectionStringLocal)
        {
            //on boucle sur les variables
            Variables vClasse = new Variables();

            // The server list is loaded first, so local rows are deleted only once it has been
            // obtained.
            DataSet_PARAMETRE.VARIABLEDataTable dt = vClasse.GetListeVariable(ConnectionStringServeur, "", "S");

            //on supprime les données du périmètre 'S'
            ExecuteScriptSql(ConnectionStringLocal, "delete from VARIABLE where perimetre='S'");

            foreach (DataSet_PARAMETRE.VARIABLERow drVariable in dt.Rows)
            {
                object valeur = null;
                // Reads from the same column that SetVariableEnLocal will write to. A NUM row goes
                // from VALEUR_NUM to VALEUR_NUM, LIST values come from CHOIX_TXT, and any unknown
                // type falls back to the text column.
                switch (drVariable.VAR_TYPE)
                {
                    case "TXT":
                        valeur = drVariable.VALEUR_TXT;
                        break;
                    case "NUM":
                        valeur = drVariable.VALEUR_NUM;
                        break;
                    case "DATE":
                        valeur = drVariable.VALEUR_DAT;
                        break;
                    case "LIST":
                        valeur = drVariable.CHOIX_TXT;
                        break;
                    case "BIT":
                        valeur = drVariable.VALEUR_BIT;
                        break;
                    case "IMG":
                        valeur = drVariable.VALEUR_IMG;
                        break;
                    default:
                        valeur = drVariable.VALEUR_TXT;
                        break;
                }

                // The perimeter is set to 'S' only when the row is inserted; on an existing row
                // just the type and the value column change.
                SetVariableEnLocal(drVariable.VARIABLE, "S", drVariable.VAR_TYPE, valeur);
            }
        }

        /// <summary>
        /// Inserts or updates one local variable, matched on its name alone, and returns
        /// ExecuteScriptSql's success flag.
        /// </summary>
        bool SetVariableEnLocal(string nomVariable, string perimetreVariable, string typeVariable, object valeurVariable)
        {
            string _champ;
            // A column name cannot be a SQL parameter, so one is picked from this fixed set and
            // pasted into the text; the caller's type string never enters the SQL text itself. For
            // example, 'DATE' yields VALEUR_DAT and an unrecognised 'XYZ' yields VALEUR_TXT.
            switch (typeVariable)
            {
                case "TXT":
                    _champ = "VALEUR_TXT";
                    break;
                case "NUM":
                    _champ = "VALEUR_NUM";
                    break;
                case "DATE":
                    _champ = "VALEUR_DAT";
                    break;
                case "LIST":
                    _champ = "CHOIX_TXT";
                    break;
                case "BIT":
                    _champ = "VALEUR_BIT";
                    break;
                case "IMG":
                    _champ = "VALEUR_IMG";
                    break;
                default:
                    _champ = "VALEUR_TXT";
                    break;
            }

            // An existing row keeps its PERIMETRE and all value columns other than the chosen one,
            // so changing a variable's type leaves the old value column filled. Name, perimeter,
            // type and value all travel as parameters.
            return ExecuteScriptSql(Constantes.DefautConnectionStringLocal, @"if not exists (select 1 from VARIABLE where VARIABLE=@VARIABLE)
                    insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, <CHAMP>) values (@VARIABLE, @PERIMETRE, @VAR_TYPE, @VALEUR)
                  else
                    update VARIABLE set VAR_TYPE=@VAR_TYPE, <CHAMP>=@VALEUR where VARIABLE=@VARIABLE".Replace("<CHAMP>", _champ),
                  new List<SqlParameter>(){
                            new SqlParameter("@VARIABLE", nomVariable),
                            new SqlParameter("@PERIMETRE", perimetreVariable),
                            new SqlParameter("@VAR_TYPE", typeVariable),
                            new SqlParameter("@VALEUR", valeurVariable)
                   });
        }

        /// <summary>
        /// Refreshes every table that the server's LISTE_TABLE marks REF, replacing the local
        /// contents with the server's full contents.
        /// </summary>
        private void MiseAJourStandard(string ConnectionStringServeur, string ConnectionStringLocal)
        {
            //on charge les tables à modifier
            DataTable dtListeTable = this.GetTable(ConnectionStringServeur, "LISTE_TABLE");
            // The list is an in-memory copy, so if LISTE_TABLE is itself among the REF tables,
            // replacing it locally does not change the rows being looped over.
            foreach (DataRow dr in dtListeTable.Rows)
            {
                // Because of the && below, an empty server table skips the delete and leaves local
                // rows in place, and a delete that returns false skips the copy.
                if ((bool)dr["REF"])
                {
                    //on récupère les données serveur
                    DataTable dtDataServeur = GetTable(ConnectionStringServeur, dr["NOM_TABLE"].ToString());

                    //si elles ne sont pas vides on efface et on recrée en local
                    if (dtDataServeur.Rows.Count > 0 && ExecuteScriptSql(ConnectionStringLocal, "delete from " + NomTableSql(dr["NOM_TABLE"].ToString())))
                    {
                        // Read after the delete, so it holds no rows and serves only as a template
                        // of the local columns and their types.
                        DataTable dtDataLocal = GetTable(ConnectionStringLocal, dr["NOM_TABLE"].ToString());
                        // SqlBulkCopy without column mappings matches columns by position, so the
                        // server data must take the local column set and order first.
                        this.SetTableFormat(ref dtDataServeur, dtDataLocal.Columns);

                        // The bulk copy opens its own connection from the string. The delete and
                        // the copy run with no shared transaction, so a copy that throws leaves
                        // the local table empty.
                        using (SqlBulkCopy bulkCopy = new SqlBulkCopy(ConnectionStringLocal))
                        {
                            bulkCopy.DestinationTableName = dr["NOM_TABLE"].ToString();
                            bulkCopy.WriteToServer(dtDataServeur);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reshapes dt in place so its columns match colonnes by name and order. Extra source
        /// columns are removed, missing ones are added with the destination's settings, and then
        /// all columns are reordered.
        /// </summary>
        private void SetTableFormat(ref DataTable dt, DataColumnCollection colonnes)
        {
            List<string> nouvellesColonnes = new List<string>(colonnes.Count);
            foreach (DataColumn c in colonnes)
            {
                nouvellesColonnes.Add(c.ColumnName);
            }

            // Walks from the last index down so that removing a column does not shift the indices
            // still to be visited.
            for (int index = (dt.Columns.Count - 1); index >= 0; index--)
            {
                string sColonne = dt.Columns[index].ColumnName;
                if (!nouvellesColonnes.Contains(sColonne))
                {
                    dt.Columns.Remove(sColonne);
                }
            }

            // Each added column copies type, default, length, uniqueness and nullability from the
            // destination. Rows already in dt take the column's default value, or DBNull when
            // there is none.
            foreach (string sColonneDestination in nouvellesColonnes)
            {
                if (!dt.Columns.Contains(sColonneDestination))
                {
                    DataColumn newColonne = new DataColumn(sColonneDestination, colonnes[sColonneDestination].DataType);
                    newColonne.DefaultValue = colonnes[sColonneDestination].DefaultValue;
                    newColonne.MaxLength = colonnes[sColonneDestination].MaxLength;
                    newColonne.Unique = colonnes[sColonneDestination].Unique;
                    newColonne.AllowDBNull = colonnes[sColonneDestination].AllowDBNull;

                    dt.Columns.Add(newColonne);
                }
            }

            // Example: source columns A, X, B against destination B, A, C. X is removed, C is
            // added to give A, B, C, and the ordinals then become B=0, A=1, C=2, matching the
            // destination.
            int ordre = 0;
            foreach (string sColonneDestination in nouvellesColonnes)
            {
                if (dt.Columns.Contains(sColonneDestination))
                {
                    dt.Columns[sColonneDestination].SetOrdinal(ordre++);
                }
            }
        }

        /// <summary>
        /// Renvoi un Datatable a partir d'une table sql
        /// </summary>
        /// <param name="NomTable">nom de la table à copie</param>
        /// <returns></returns>
        private DataTable GetTable(string ConnectionString, string NomTable)
        {
            // Loads every row and column of the named table. Fill opens and closes the connection
            // itself, and the using block disposes it. Nothing is caught here, so a missing table
            // or an unreachable server throws to the caller.
            DataTable tTable = null;
            SqlCommand cConsult = new SqlCommand();
            using (SqlDataAdapter sda = new SqlDataAdapter(cConsult))
            {
                using (cConsult.Connection = new SqlConnection(ConnectionString))
                {
                    // The name goes through NomTableSql, so it is read as one identifier rather
                    // than as free SQL.
                    cConsult.CommandText = "select * from " + NomTableSql(NomTable);

                    tTable = new DataTable();
                    sda.Fill(tTable);
                }
            }
            return tTable;
        }

        private static string NomTableSql(string NomTable)
        {
            // Wraps a name in square brackets and doubles any closing bracket inside it, so 'A]B'
            // becomes '[A]]B]'. No schema part is split out, so 'dbo.T' becomes the single
            // identifier '[dbo.T]'.
            return "[" + NomTable.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Runs one batch as a non-query on a connection of its own and returns true only when
        /// ExecuteNonQuery completes. Errors raised by the command are swallowed and become false.
        /// The connection is opened outside the try, so an unreachable server or a failed login
        /// throws to the caller instead.
        /// </summary>
        private bool ExecuteScriptSql(string connectionString, string sqlCmd, IEnumerable<SqlParameter> parametres)
        {
            bool retour = false;
            //on ouvre la connection
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();

                using (SqlCommand cmd = con.CreateCommand())
                {
                    try
                    {
                        cmd.CommandText = sqlCmd;
                        cmd.CommandType = System.Data.CommandType.Text;

                        // A null list runs the text as it is, with no parameters.
                        if (parametres != null)
                            new List<SqlParameter>(parametres).ForEach(p => cmd.Parameters.Add(p));

                        // Any rows or results the script produces are discarded; only whether it
                        // ran without error is kept.
                        cmd.ExecuteNonQuery();
                        con.Close();

                        retour = true;
                    }
                    catch
                    {
                        retour = false;
                    }
                    finally
                    {
                        // Closes the connection when the command failed before the Close above was
                        // reached.
                        if (con.State == System.Data.ConnectionState.Open) con.Close();
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Shorthand for scripts that take no parameters.
        /// </summary>
        private bool ExecuteScriptSql(string connectionString, string sqlCmd)
        {
            return ExecuteScriptSql(connectionString, sqlCmd, null);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only suppresses finalization. The class keeps no fields or connections between calls,
        /// because each method opens and disposes its own.
        /// </summary>
        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
