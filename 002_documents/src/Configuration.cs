using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Belnotix.Classes
{
    /// <summary>
    /// Lecture des paramètres du fichier de configuration de l'application
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Attribut <paramref name="attribut"/> de l'entrée nommée <paramref name="nom"/> dans la section <paramref name="section"/>
        /// du fichier de configuration de l'application, sinon <paramref name="defaut"/>
        /// </summary>
        public static string LireParametre(string section, string nom, string attribut, string defaut)
        {
            // A missing file, section, entry or attribute all give the default value. Among the
            // section's children, the first one whose name attribute equals nom wins.
            string fichier = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (!File.Exists(fichier)) return defaut;
            XElement entree = XDocument.Load(fichier).Root.Element(section)?.Elements().FirstOrDefault(e => (string)e.Attribute("name") == nom);
            return (string)entree?.Attribute(attribut) ?? defaut;
        }
    }
}
