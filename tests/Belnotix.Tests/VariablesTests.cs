/*
 * Exercises Variables against the shared "Base" fixture. Local variables of text, long, DateTime,
 * bool, semicolon-separated list and PNG bytes are written and then read back through overloads
 * chosen by the type of the default. Other cases cover absent variables, server variables and
 * footer lookup by company code or number.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Belnotix.Classes.Parametres;
using Xunit;

namespace Belnotix.Tests
{
    [Collection("Base")]
    public class VariablesTests
    {
        readonly Variables _variables = new Variables();

        public VariablesTests(BaseLocale baseLocale)
        {
            baseLocale.Activer();
        }

        [Fact]
        public void EcrireVariableEnLocal_CreeOuModifieLaVariableQueLaLectureRetrouveSelonSonType()
        {
            _variables.EcrireVariableEnLocal("TEST_TEXTE", "première");
            // The second write to the same name must replace the first, since the read below
            // expects "seconde".
            _variables.EcrireVariableEnLocal("TEST_TEXTE", "seconde");
            _variables.EcrireVariableEnLocal("TEST_NOMBRE", 42L);
            _variables.EcrireVariableEnLocal("TEST_DATE", new DateTime(2026, 3, 4, 5, 6, 7));
            _variables.EcrireVariableEnLocal("TEST_BIT", true);
            // The list is stored as one string. Reading it with a string[] default splits it on
            // ';' into three items.
            _variables.EcrireVariableEnLocal("TEST_LISTE", "SA;SIS;SI");
            MemoryStream png = new MemoryStream();
            // A 3 by 2 bitmap is encoded as PNG. The image read back must keep that size.
            new Bitmap(3, 2).Save(png, ImageFormat.Png);
            _variables.EcrireVariableEnLocal("TEST_IMAGE", png.ToArray());

            Assert.Equal("seconde", _variables.LireVariableEnLocal("TEST_TEXTE", "défaut"));
            Assert.Equal(42L, _variables.LireVariableEnLocal("TEST_NOMBRE", 0L));
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), _variables.LireVariableEnLocal("TEST_DATE", DateTime.MinValue));
            Assert.True(_variables.LireVariableEnLocal("TEST_BIT", false));
            Assert.Equal(new[] { "SA", "SIS", "SI" }, _variables.LireVariableEnLocal("TEST_LISTE", new string[0]));
            Assert.Equal(new Size(3, 2), _variables.LireVariableImgEnLocal("TEST_IMAGE").Size);
        }

        [Fact]
        public void LireVariable_RetourneLeDefautSansLaVariableEtLitLesVariablesServeur()
        {
            // For an absent name each overload returns the given default unchanged; the image
            // reader returns null.
            Assert.Equal("défaut", _variables.LireVariableEnLocal("TEST_ABSENTE", "défaut"));
            Assert.Equal(new[] { "x" }, _variables.LireVariableEnLocal("TEST_ABSENTE", new[] { "x" }));
            Assert.Null(_variables.LireVariableImgEnLocal("TEST_ABSENTE"));

            _variables.EcrireVariableServeurEnLocal("TEST_SERVEUR", "copie locale");
            // A server variable written locally is visible through the ordinary local read.
            Assert.Equal("copie locale", _variables.LireVariableEnLocal("TEST_SERVEUR", string.Empty));
            Assert.Equal("EXEMPLE", _variables.LireVariableEnLocal(Constantes.VarName_CodeBaseServeur, string.Empty));
            Assert.Equal("EXEMPLE", _variables.GetCodeBaseServeur());
            Assert.Equal(5, _variables.GetVersionBaseServeur());
        }

        [Fact]
        public void GetBasDePage_BySociete_ParCodeEtParNumero()
        {
            // Code and number give the same footers: SA with 651, SIS with 511 and SI with 3. An
            // unknown code or number gives an empty string.
            Assert.Equal("Belnotix SA - siège social", _variables.GetBasDePage_BySociete("SA"));
            Assert.Equal("Belnotix SIS - siège social", _variables.GetBasDePage_BySociete("SIS"));
            Assert.Equal("Belnotix Inter - siège social", _variables.GetBasDePage_BySociete("SI"));
            Assert.Equal(string.Empty, _variables.GetBasDePage_BySociete("XX"));
            Assert.Equal("Belnotix Inter - siège social", _variables.GetBasDePage_BySociete(3L));
            Assert.Equal("Belnotix SIS - siège social", _variables.GetBasDePage_BySociete(511L));
            Assert.Equal("Belnotix SA - siège social", _variables.GetBasDePage_BySociete(651L));
            Assert.Equal(string.Empty, _variables.GetBasDePage_BySociete(999L));
        }
    }
}
