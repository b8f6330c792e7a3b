using System.Configuration;
using System.IO;
using System.Xml.Linq;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    /// <summary>
    /// Base locale installée par MiseAJourLocal depuis la base serveur d'exemple, partagée par les tests de la collection « Base » ;
    /// le paramètre PARAMETREConnectionString est pointé vers elle dans le fichier de configuration
    /// </summary>
    public sealed class BaseLocale : ServeurSql
    {
        public BaseLocale()
        {
            string fichier = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XDocument configuration = File.Exists(fichier) ? XDocument.Load(fichier) : new XDocument(new XElement("configuration"));
            configuration.Root.Element("connectionStrings")?.Remove();
            configuration.Root.AddFirst(new XElement("connectionStrings", new XElement("add",
                new XAttribute("name", "Belnotix.Classes.Parametres.Properties.Settings.PARAMETREConnectionString"),
                new XAttribute("connectionString", Constantes.DefautConnectionStringLocal))));
            configuration.Save(fichier);
            ConfigurationManager.RefreshSection("connectionStrings");
            new ImportExport().MiseAJourLocal();
        }
    }

    [CollectionDefinition("Base")]
    public sealed class CollectionBase : ICollectionFixture<BaseLocale>
    {
    }
}
