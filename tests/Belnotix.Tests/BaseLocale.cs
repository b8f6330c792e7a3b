using System;
using System.Configuration;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    /// <summary>
    /// Base locale installée par MiseAJourLocal depuis la base serveur d'exemple, partagée par les tests de la collection « Base » ;
    /// le paramètre PARAMETREConnectionString de la bibliothèque pointe vers elle
    /// </summary>
    public sealed class BaseLocale : ServeurSql
    {
        public BaseLocale()
        {
            // Le paramètre se lit d'ordinaire dans le fichier de configuration du programme ; sous un hôte de tests,
            // Mono cherche la configuration de l'assembly d'entrée, que l'hôte n'a pas : il est fixé sur l'objet des paramètres
            Type parametres = typeof(Parametre).Assembly.GetType("Belnotix.Classes.Parametres.Properties.Settings");
            // Default is read through reflection, and the connection string is then overwritten in
            // memory.
            ApplicationSettingsBase reglages = (ApplicationSettingsBase)parametres.GetProperty("Default").GetValue(null);
            reglages["PARAMETREConnectionString"] = Constantes.DefautConnectionStringLocal;
            // Runs once, since xUnit builds a single fixture for the whole collection.
            new ImportExport().MiseAJourLocal();
        }
    }

    /// <summary>
    /// Ties the name "Base" to one shared BaseLocale.
    /// </summary>
    [CollectionDefinition("Base")]
    public sealed class CollectionBase : ICollectionFixture<BaseLocale>
    {
    }
}
