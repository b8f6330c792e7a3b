/*
 * Keeps an error flag, initially false, and an error message, initially empty, that derived
 * classes and code in the same assembly can read and set.
 */
using System;

namespace Belnotix.Classes.Parametres
{
    class Installation
    {
        protected internal bool Erreur = false;
        protected internal string ErreurMsg = String.Empty;

        #region fonctions

        protected internal bool ExecuterScriptSQL(string scriptSQL)
        {
            return true;
        }
        private static string[] SplitGo(string script)
        {
            string[] ret = { "" };

            return ret;
        }
        #endregion
    }
}
