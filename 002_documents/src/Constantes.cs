/*
 * Holds the names of parameter variables and the connection strings used to reach the Parametre
 * database, locally through SQL Express with Windows authentication or on a server with SQL login.
 * The fields are mutable statics initialised in textual order, so the composed connection strings
 * take the server and database names they hold at type initialisation.
 */
namespace Belnotix.Classes.Parametres
{
    public static class Constantes
    {
        public static string VarName_VersionBaseLocal = "PARAM_VERSION_BASE_LOCAL";
        public static string VarName_VersionBaseServeur = "PARAM_VERSION_BASE";
        public static string VarName_DateMajServeur = "PARAM_DATEMAJ_SERVEUR";
        public static string VarName_DateMajLocal = "PARAM_DATEMAJ_LOCAL";
        public static string VarName_ConnectionStringServeur = "PARAM_CONNECTIONSTRING_SERVEUR";
        public static string VarName_ScriptSql = "PARAM_SCRIPT_SQL";
        public static string VarName_CodeBaseServeur = "CODEBASE";
        public static string VarName_ListeSocietes = "LISTE_SOCIETE";
        public static string VarName_BaseDePage_SA = "BAS_DE_PAGE_SA";
        public static string VarName_BaseDePage_SIS = "BAS_DE_PAGE_SIS";
        public static string VarName_BaseDePage_SInter = "BAS_DE_PAGE_INTER";
        /// <summary>
        /// Contains a {0} placeholder that callers must fill with string.Format before use.
        /// </summary>
        public static string VarName_EditiqueCentraliseWhere = "EDITIQUE_CENTRALISE_{0}";
        public static string VarName_PortailEditiqueUrlRefDoc = "PORTAIL_EDITIQUE_URL_REFDOC";
        public static string ServerBaseNameLocal = @".\SQLEXPRESS";
        public static string DataBaseName = "Parametre";
        /// <summary>
        /// Built once from ServerBaseNameLocal and DataBaseName, so assigning either field later
        /// does not change this string.
        /// </summary>
        public static string DefautConnectionStringLocal = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", ServerBaseNameLocal, DataBaseName);
        public static string MasterConnectionStringLocal = string.Format("Data Source={0};Initial Catalog=Master;Integrated Security=True", ServerBaseNameLocal);
        public static string DefautConnectionStringServeur = string.Format("Data Source=db-server.example;Initial Catalog={0};User ID=Cnx_PARAM;Password=<PASSWORD>;Persist Security Info=True", DataBaseName);
    }
}
