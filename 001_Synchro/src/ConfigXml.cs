/*
 * Reads and writes a small XML settings file holding per-application export rules, a zoom factor
 * and a language code under one parametrage root. The file is loaded once per instance on first
 * access. The root and each section element are then found or created in memory through a chain of
 * lazy getters, so reading never fails on a missing file or element. Each Ecrire method changes
 * one element and saves the whole document only when something changed, returning whether the save
 * worked.
 */
namespace Belnotix.Synchro
{
    using System;
    using System.Xml.Linq;
    using IO = System.IO;

    internal class ConfigXml
    {
        static string _FichierConfig = @"C:\Belnotix\SynchroMetier\Belnotix.Synchro.Data.Xml";
        /// <summary>
        /// Process-wide cache behind the Langue property; it is null until the first read.
        /// </summary>
        static string _Langue = null;

        #region Propriétés

        XDocument _XDoc;
        internal XDocument XDoc
        {
            get
            {
                // A missing file gives an empty document, and nothing is written to disk until
                // EcrireFichier runs.
                if (_XDoc == null)
                {
                    if (IO.File.Exists(_FichierConfig)) { _XDoc = XDocument.Load(_FichierConfig); }
                    else { _XDoc = new XDocument(); }
                }
                return _XDoc;
            }
        }

        XElement _XRoot;
        internal XElement XRoot
        {
            get
            {
                if (_XRoot == null)
                {
                    _XRoot = XDoc.Element("parametrage");
                    // A missing root is added to the in-memory document so that later sections and
                    // saves have a place to go.
                    if (_XRoot == null) { _XRoot = new XElement("parametrage"); XDoc.Add(_XRoot); }
                }
                return _XRoot;
            }
        }

        XElement _XListeRegles;
        internal XElement XListeRegles
        {
            get
            {
                if (_XListeRegles == null)
                {
                    _XListeRegles = XRoot.Element("reglesExport");
                    if (_XListeRegles == null) { _XListeRegles = new XElement("reglesExport"); XRoot.Add(_XListeRegles); }
                }
                return _XListeRegles;
            }
        }

        XElement _XZoom;
        internal XElement XZoom
        {
            get
            {
                if (_XZoom == null)
                {
                    _XZoom = XRoot.Element("zoom");
                    if (_XZoom == null) { _XZoom = new XElement("zoom"); XRoot.Add(_XZoom); }
                }
                return _XZoom;
            }
        }

        XElement _XLangue;
        internal XElement XLangue
        {
            get
            {
                if (_XLangue == null)
                {
                    _XLangue = XRoot.Element("langue");
                    if (_XLangue == null) { _XLangue = new XElement("langue"); XRoot.Add(_XLangue); }
                }
                return _XLangue;
            }
        }

        internal static string Langue
        {
            // Builds a throwaway instance to read the file once. Because LireLangue falls back to
            // fr, the cache is filled after the first call and the file is not read again for the
            // rest of the process.
            get { if (string.IsNullOrWhiteSpace(_Langue)) { _Langue = new ConfigXml().LireLangue(); } return _Langue; }
        }

        #endregion 



        private bool EcrireFichier()
        {
            bool Result = false;
            // Any IO or access error is swallowed and reported only as false.
            try
            {
                string dossier = IO.Path.GetDirectoryName(_FichierConfig);
                // Creating the folder first lets the first save succeed on a machine where the
                // folder does not exist yet.
                if (!IO.Directory.Exists(dossier)) { IO.Directory.CreateDirectory(dossier); }
                XDoc.Save(_FichierConfig);
                Result = true;
            }
            catch { Result = false; }
            return Result;
        }

        internal int LireRegleExport(string nomAppli)
        {
            int Result = 1;
            // Element names are upper-cased, so lookups ignore the case of the application name.
            nomAppli = nomAppli.ToUpper();
            XElement x = XListeRegles.Element(nomAppli);
            // A missing element or non-numeric text leaves the default rule 1.
            if (x != null) { string v = x.Value; int temp = Result; if (int.TryParse(v, out temp)) { Result = temp; } }
            return Result;
        }

        internal bool EcrireRegleExport(string nomAppli, int regle)
        {
            bool Result = false;
            nomAppli = nomAppli.ToUpper();
            XElement x = XListeRegles.Element(nomAppli);
            if (x == null) { x = new XElement(nomAppli); XListeRegles.Add(x); }
            // Example: writing rule 2 for an application with no element yet creates an empty
            // element. The empty text differs from 2, so the value is set and the file saved.
            // Asking again for 2 then returns true without touching the file.
            if (x.Value.Equals(regle.ToString())) { Result = true; }
            else { x.Value = regle.ToString(); Result = this.EcrireFichier(); }
            return Result;
        }

        internal double LireZoom()
        {
            double Result = 1;
            // TryParse here and ToString in EcrireZoom both use the current culture, so stored
            // text reads back as written only under that same culture. Unparsable text gives 1.
            if (XZoom != null) { string v = XZoom.Value; double temp = Result; if (double.TryParse(v, out temp)) { Result = temp; } }
            return Result;
        }

        internal bool EcrireZoom(double zoom)
        {
            bool Result = false;
            if (XZoom != null) { XZoom.Value = zoom.ToString(); Result = this.EcrireFichier(); }
            return Result;
        }

        internal string LireLangue()
        {
            string Result = "fr";
            // Empty or whitespace text counts as unset and yields fr.
            if (XLangue != null) { string langue = XLangue.Value; if (!string.IsNullOrWhiteSpace(langue)) { Result = langue; } }
            return Result;
        }

        internal bool EcrireLangue(string codeLangue)
        {
            bool Result = false;
            if (XLangue != null) { XLangue.Value = codeLangue; Result = this.EcrireFichier(); }
            return Result;
        }


    }
}
