/*
 * Checks the MDI shell that hosts the editors: how it starts from arguments, tools.ini and
 * Program.Main, and how its language menu renames itself and the open editor and writes the choice
 * back. It also checks that file commands pass to the active editor, or ask for a management mode
 * when none is open. Most tests use Tests_Sepa to prepare a folder and start the MDI on a SEPA XML
 * file. ASP mode is switched on through tools.ini and driven through the client file chooser,
 * which the Interface.Avant_Fermeture hook answers. Expected texts are looked up in Message rather
 * than written out.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The MDI window: its start arguments and settings, language menu and file commands.
    /// </summary>
    public class Tests_Mdi
    {
        /// <summary>
        /// One Message instance serves every lookup; GetMessage takes the language code and the
        /// key.
        /// </summary>
        private static readonly Message Msg = new Message();

        [Fact]
        public void Demarrer_Sans_Argument_Cree_Tools_Ini_Et_Ouvre_Editeur_Sepa_Vide()
        {
            Interface.Executer(() =>
            {
                string Dossier = Interface.Dossier();
                Environment.CurrentDirectory = Dossier;
                // With empty file, language and ini arguments, the MDI writes tools.ini in the
                // current folder and opens an empty SEPA editor.
                Mdi_Application_Tools Mdi = new Mdi_Application_Tools("", "", "");
                Mdi.Show();
                Interface.Attendre();
                Assert.True(File.Exists(Path.Combine(Dossier, "tools.ini")));
                Tools T = Mdi.MdiChildren.OfType<Tools>().Single();
                Assert.Equal("", T.Fichier_Xml);
                Assert.True(T.Visible);
                // The default language is written as one letter, F.
                Assert.Contains("language=F", File.ReadAllText(Path.Combine(Dossier, "tools.ini")));
            });
        }

        [Fact]
        public void Demarrer_Avec_Fichier_Ini_Ou_Fichier_Absent_Donne_Son_Message()
        {
            Interface.Executer(() =>
            {
                Tests_Sepa.Preparer();
                // Sans fichier de paramètres lu, la langue de l'argument reste.
                Mdi_Application_Tools Mdi = new Mdi_Application_Tools("", "NL", "ABSENT.INI");
                // An absent ini file is reported with a fixed English text, while the menus still
                // come out in NL.
                Assert.Equal("Error | File ini doesn't exist", Interface.Messages.Single());
                Assert.Equal(Msg.GetMessage("NL", "FICHIER"), Interface.Champ<ToolStripMenuItem>(Mdi, "fileMenu").Text);
                // The MDI is disposed before the next start so that only one stays open.
                Mdi.Dispose();

                Interface.Messages.Clear();
                Tests_Sepa.Demarrer("FOPAI_0881_ABSENT.XML");
                // Captured messages read as caption, " | ", text; here the caption part is empty
                // and the text is French.
                Assert.Equal(" | " + Msg.GetMessage("FR", "FICHIER_N_EXISTE_PAS"), Interface.Messages.Single());
            });
        }

        [Fact]
        public void Demarrer_Par_Main_Lit_Fichier_Et_Langue_Sans_Tiret()
        {
            Interface.Executer(() =>
            {
                string Dossier = Tests_Sepa.Preparer("FOPAI_0881_SEPA.xml");
                string Fichier = null, Langue = null;
                EventHandler Lire = null;
                // Main is called synchronously, so the window has to be read and closed from
                // within it. This Idle handler waits for a visible MDI, unhooks itself so it runs
                // once, reads the editor's file and the language, and then closes the window.
                Lire = (s, e) =>
                {
                    Mdi_Application_Tools Mdi = Application.OpenForms.OfType<Mdi_Application_Tools>().FirstOrDefault(F => F.Visible);
                    if (Mdi == null)
                    {
                        return;
                    }
                    Application.Idle -= Lire;
                    Fichier = Mdi.MdiChildren.OfType<Tools>().Single().Fichier_Xml;
                    Langue = Mdi.Langue;
                    Mdi.Close();
                };
                Application.Idle += Lire;
                // Program and Main are not public, so both are reached by reflection. The
                // arguments use the key=value form with no leading dash.
                typeof(Mdi_Application_Tools).Assembly.GetType("Tools.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { "file=FOPAI_0881_SEPA.XML", "language=NL", "fichier_ini=ABSENT.INI" } });
                Assert.Equal("NL", Langue);
                // The file argument is relative, so the stored name is made absolute before the
                // comparison.
                Assert.Equal(Path.Combine(Dossier, "FOPAI_0881_SEPA.XML"), Path.GetFullPath(Fichier));
            });
        }

        [Fact]
        public void Changer_Langue_Renomme_Menus_Et_Editeur_Et_L_Ecrit_Dans_Tools_Ini()
        {
            Interface.Executer(() =>
            {
                string Dossier = Tests_Sepa.Preparer("FOPAI_0881_SEPA.xml");
                Mdi_Application_Tools Mdi = Tests_Sepa.Demarrer("FOPAI_0881_SEPA.xml");
                // Menu handlers are private and are called by name with the MDI as sender.
                Interface.Appeler(Mdi, "néerlandaisToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                Assert.Equal(Msg.GetMessage("NL", "FICHIER"), Interface.Champ<ToolStripMenuItem>(Mdi, "fileMenu").Text);
                Tools T = Tests_Sepa.Editeur(Mdi);
                Assert.Equal("NL", T.Langue);
                Assert.Equal(Msg.GetMessage("NL", "EN_TETE"), Interface.Champ<GroupBox>(T, "Gb_Header").Text);
                // tools.ini keeps the language as one letter: N after Dutch, F after French.
                Assert.Contains("language=N", File.ReadAllText(Path.Combine(Dossier, "tools.ini")));
                // Cell data such as the priority NORM stays as loaded; only labels are translated.
                Assert.Equal("NORM", T.Dgv_Donneurs_Odres.Rows[1].Cells["Col_Priorite"].Value);
                Interface.Appeler(Mdi, "françaisToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                Assert.Equal(Msg.GetMessage("FR", "EN_TETE"), Interface.Champ<GroupBox>(T, "Gb_Header").Text);
                Assert.Contains("language=F", File.ReadAllText(Path.Combine(Dossier, "tools.ini")));
            });
        }

        [Fact]
        public void Commandes_Du_Menu_Sans_Editeur_Ouvert_Demandent_Un_Mode_De_Gestion()
        {
            Interface.Executer(() =>
            {
                Tests_Sepa.Preparer();
                Mdi_Application_Tools Mdi = Tests_Sepa.Demarrer("");
                // Closing the only editor leaves the MDI with no child to pass commands to.
                Tests_Sepa.Editeur(Mdi).Close();
                Interface.Attendre();
                foreach (string Commande in new[] { "OpenFile", "SaveFile", "SaveAsToolStripMenuItem_Click", "B_Rapport_Click" })
                {
                    Interface.Appeler(Mdi, Commande, Mdi, EventArgs.Empty);
                }
                // Each of the four commands shows SEL_MODE_GESTION once, and the captured messages
                // end with that text.
                Assert.Equal(4, Interface.Messages.Count(M => M.EndsWith(Msg.GetMessage("FR", "SEL_MODE_GESTION"))));
                Interface.Appeler(Mdi, "Exit", Mdi, EventArgs.Empty);
                // Exit may either dispose the window or only hide it; both pass.
                Assert.True(Mdi.IsDisposed || !Mdi.Visible);
            });
        }

        [Fact]
        public void Menu_Ouvrir_Enregistrer_Enregistrer_Sous_Et_Quitter_Passent_A_L_Editeur()
        {
            Interface.Executer(() =>
            {
                string Dossier = Tests_Sepa.Preparer("FOPAI_0881_SEPA.xml");
                Mdi_Application_Tools Mdi = Tests_Sepa.Demarrer("");
                Tools T = Tests_Sepa.Editeur(Mdi);
                // Activate makes this editor the active MDI child, the one that receives the
                // commands.
                T.Activate();

                Interface.Fichier_Dialogue = Path.Combine(Dossier, "FOPAI_0881_SEPA.XML");
                Interface.Appeler(Mdi, "OpenFile", Mdi, EventArgs.Empty);
                Assert.Equal(2, T.Dgv_Donneurs_Odres.RowCount);

                // Enregistrer : un nouveau nom horodaté à côté du fichier, jamais par-dessus.
                string Original = File.ReadAllText(Interface.Fichier_Dialogue ?? Path.Combine(Dossier, "FOPAI_0881_SEPA.XML"));
                // The original text was read first so the asserts below can show that Save left
                // the opened file untouched.
                Interface.Appeler(Mdi, "SaveFile", Mdi, EventArgs.Empty);
                // Exactly one file must match: the stem, '#', eight digits, '-', six digits and
                // .xml.
                string Sauve = Directory.GetFiles(Dossier, "FOPAI_0881_SEPA#*.xml").Single();
                Assert.Matches(@"#\d{8}-\d{6}\.xml$", Sauve);
                Assert.Equal(Sauve, T.Fichier_Xml);
                Assert.Equal(Original, File.ReadAllText(Path.Combine(Dossier, "FOPAI_0881_SEPA.XML")));
                Assert.Contains(Msg.GetMessage("FR", "FICHIER_SAUVE"), Interface.Messages.Last());
                // The saved XML still holds five CdtTrfTxInf elements in the Tests_Sepa namespace.
                Assert.Equal(5, System.Xml.Linq.XDocument.Load(Sauve).Descendants(Tests_Sepa.Ns + "CdtTrfTxInf").Count());

                Interface.Fichier_Dialogue = Path.Combine(Dossier, "COPIE.xml");
                Interface.Appeler(Mdi, "SaveAsToolStripMenuItem_Click", Mdi, EventArgs.Empty);
                // Save As proposes a name with '_' between the digit groups, unlike the '-' that
                // Save uses.
                Assert.Matches(@"^FOPAI_0881_SEPA#\d{8}_\d{6}\.xml$", Interface.Nom_Propose);
                Assert.True(File.Exists(Path.Combine(Dossier, "COPIE.xml")));

                // Quitter : la question de sauvegarde, refusée, ferme l'éditeur sans rien écrire.
                int Nbr_Fichiers = Directory.GetFiles(Dossier).Length;
                // Files are counted before quitting so the test can show that answering Cancel
                // writes nothing.
                Interface.Reponses.Enqueue(DialogResult.Cancel);
                Interface.Appeler(Mdi, "Exit", Mdi, EventArgs.Empty);
                Interface.Attendre();
                Assert.Contains(Msg.GetMessage("FR", "MSG_SAVE"), Interface.Messages.Last());
                Assert.True(T.IsDisposed);
                Assert.Equal(Nbr_Fichiers, Directory.GetFiles(Dossier).Length);
            });
        }

        [Fact]
        public void Mode_Asp_Et_Pays_F_Cachent_Menus_Et_Ouvrir_Passe_Par_Le_Lecteur_Du_Client()
        {
            Interface.Executer(() =>
            {
                // A random eight-character suffix gives each run its own folder under /client/c$.
                string Sous_Dossier = "essai" + Guid.NewGuid().ToString("N").Substring(0, 8);
                string Dossier_Client = "/client/c$/" + Sous_Dossier;
                Directory.CreateDirectory(Dossier_Client);
                // Le lecteur XML de Mono lit \\client\c$\ comme l'adresse réseau du poste
                // « client », chemin /c$/ : ce chemin mène au même dossier.
                if (!Directory.Exists("/c$"))
                {
                    // The link is made once and left in place; later runs find /c$ and skip this
                    // step.
                    System.Diagnostics.Process.Start("ln", "-s /client/c$ /c$").WaitForExit();
                }
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Donnees", "FOPAI_0881_SEPA.xml"), Path.Combine(Dossier_Client, "FOPAI_0881_SEPA.xml"));
                string Dossier = Tests_Sepa.Preparer();
                // Written after Preparer into the current folder, tools.ini switches on ASP mode
                // with a UNC save directory on the client drive.
                File.WriteAllLines("tools.ini", new[] { "[tools]", @"save_directory=\\client\c$\" + Sous_Dossier, "language=F", "mode_asp=Y", "pays=F" });
                try
                {
                    Mdi_Application_Tools Mdi = Tests_Sepa.Demarrer("");
                    Assert.True(Variables_Globales.Mode_Asp);
                    // From \\client\c$\essai… the MDI derives the drive root \\client\c$\ and the
                    // local form c:\essai….
                    Assert.Equal("c:\\" + Sous_Dossier, Variables_Globales.Repertoire_Asp);
                    Assert.Equal("\\\\client\\c$\\", Variables_Globales.Drive_Unc);
                    // ASP mode hides Save As and the language menu.
                    Assert.False(Interface.Champ<ToolStripMenuItem>(Mdi, "saveAsToolStripMenuItem").Available);
                    Assert.False(Interface.Champ<ToolStripMenuItem>(Mdi, "LangueToolStripMenuItem").Available);

                    // Le choix de fichier du mode ASP liste le dossier et rend le fichier choisi.
                    Interface.Avant_Fermeture = F =>
                    {
                        // Passer à la liste valide la zone du lecteur, qui relit le dossier ; le
                        // filtre de départ est celui des CSV, l'utilisateur prend celui des XML.
                        ListView Fichiers = Interface.Champ<ListView>(F, "listView1");
                        Fichiers.Focus();
                        Interface.Attendre();
                        // Index 2 is the XML filter; the file is then picked by its listed text.
                        Interface.Champ<ComboBox>(F, "Cmb_Filter").SelectedIndex = 2;
                        Fichiers.Items.Cast<ListViewItem>().Single(I => I.Text == "FOPAI_0881_SEPA.xml").Selected = true;
                        Interface.Champ<Button>(F, "Cb_Ok").PerformClick();
                    };
                    Tools T = Tests_Sepa.Editeur(Mdi);
                    T.Activate();
                    Interface.Appeler(Mdi, "OpenFile", Mdi, EventArgs.Empty);
                    Assert.Equal(2, T.Dgv_Donneurs_Odres.RowCount);
                    // Fermé sans choix, le choix de fichier laisse l'éditeur vide, sans message.
                    Interface.Avant_Fermeture = null;
                    // With the hook cleared, nothing is chosen in the chooser.
                    Interface.Appeler(Mdi, "OpenFile", Mdi, EventArgs.Empty);
                    Assert.Equal(0, T.Dgv_Donneurs_Odres.RowCount);
                    Assert.Empty(Interface.Messages);
                    // tools.ini still names the same save directory after these opens.
                    Assert.Contains("save_directory=\\\\client\\c$\\" + Sous_Dossier, File.ReadAllText(Path.Combine(Dossier, "tools.ini")));

                    // Un dossier absent est oublié, et la même lettre, entrée de nouveau, liste la
                    // racine du lecteur.
                    Mdi.Dispose();
                    // The save directory now points at a folder that does not exist, and pays=B
                    // replaces F.
                    File.WriteAllLines("tools.ini", new[] { "[tools]", @"save_directory=\\client\c$\" + Sous_Dossier + @"\absent", "language=F", "mode_asp=Y", "pays=B" });
                    Mdi = Tests_Sepa.Demarrer("");
                    Interface.Avant_Fermeture = F =>
                    {
                        // Typing the drive letter c again makes the chooser list the drive root
                        // once the file list takes focus.
                        Interface.Champ<TextBox>(F, "Txt_Disque").Text = "c";
                        ListView Fichiers = Interface.Champ<ListView>(F, "listView1");
                        Fichiers.Focus();
                        Interface.Attendre();
                        ListBox Dossiers = Interface.Champ<ListBox>(F, "Lst_Repertoire");
                        // Mono rend les sous-dossiers du partage avec un « / » : c:\/essai….
                        Dossiers.SelectedItem = Dossiers.Items.Cast<string>().Single(D => D.EndsWith(Sous_Dossier));
                        // OnDoubleClick is protected, so the double click on the listed subfolder
                        // is raised by reflection.
                        Interface.Appeler(Dossiers, "OnDoubleClick", EventArgs.Empty);
                        Interface.Champ<ComboBox>(F, "Cmb_Filter").SelectedIndex = 2;
                        Fichiers.Items.Cast<ListViewItem>().Single(I => I.Text == "FOPAI_0881_SEPA.xml").Selected = true;
                        Interface.Champ<Button>(F, "Cb_Ok").PerformClick();
                    };
                    T = Tests_Sepa.Editeur(Mdi);
                    T.Activate();
                    Interface.Appeler(Mdi, "OpenFile", Mdi, EventArgs.Empty);
                    // The absent folder is reported once with REPERTOIRE_INEXISTANT, yet the file
                    // is still opened from the folder browsed to.
                    Assert.Contains(Msg.GetMessage("FR", "REPERTOIRE_INEXISTANT"), Interface.Messages.Single());
                    Assert.Equal(2, T.Dgv_Donneurs_Odres.RowCount);
                }
                finally
                {
                    // Only the client folder is removed; the /c$ link stays for other runs.
                    Directory.Delete(Dossier_Client, true);
                }
            });
        }
    }
}
