using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    public class Tests_Mdi
    {
        [Fact]
        public void Demarrer_Sans_Argument_Cree_Tools_Ini_Et_Ouvre_Editeur_Sepa_Vide()
        {
            Interface.Executer(() =>
            {
                string Dossier = Interface.Dossier();
                Environment.CurrentDirectory = Dossier;
                Mdi_Application_Tools Mdi = new Mdi_Application_Tools("", "", "");
                Mdi.Show();
                Interface.Attendre();
                Assert.True(File.Exists(Path.Combine(Dossier, "tools.ini")));
                Assert.Equal("", Mdi.MdiChildren.OfType<Tools>().Single().Fichier_Xml);
                Assert.Contains("language=F", File.ReadAllText(Path.Combine(Dossier, "tools.ini")));
            });
        }
    }
}
