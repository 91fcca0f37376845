/*
 * Main MDI window of the tool. The constructor first reads the ini file, or creates a default one,
 * and copies its settings into Variables_Globales. It then picks the interface language and opens
 * the editor that matches a start-up file name, falling back to an empty SEPA editor of class
 * Tools. Menu and toolbar handlers do no file work themselves: they read the active MDI child's
 * Name and forward the call to the method of the same name on Tools, Frm_Lorralor or
 * Frm_Lorralor_Etranger. Each Ouvrir_Fenetre_* method creates a new editor only when no open form
 * has that Name. Changer_Langue relabels this window, passes Langue to every open editor and
 * writes the choice back to the ini file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Text;
using System.Data.OracleClient;


namespace Tools
{
    public partial class Mdi_Application_Tools : Form
    {
        /// <summary>
        /// Suffix for the titles built by ShowNewForm. It is incremented after each use, so the
        /// first window is titled "Window 0".
        /// </summary>
        private int childFormNumber = 0;
        /// <summary>
        /// Holds the ini path exactly as passed to the constructor, so it stays empty when the
        /// default tools.ini is used. The path actually loaded is kept in
        /// Variables_Globales.Nom_Fichier_Ini.
        /// </summary>
        private string Fichier_Ini;
        /// <summary>
        /// Language code used as the first key of every Msg.GetMessage lookup and handed to each
        /// new editor. When the ini file is read, it is set to "FR" or "NL", replacing Lng.
        /// </summary>
        public String Langue = "FR";
       
        /// <summary>
        /// Translation lookup by language code and text key, used for every menu label, tooltip and
        /// message box of this window.
        /// </summary>
        private Message Msg = new Message();
        public Mdi_Application_Tools(string Nom_Fichier,string Lng, string Nom_Fichier_Ini)
        {
            // Must run first, because the steps below change Visible, Checked and Text on the menu
            // items it creates.
            InitializeComponent();
            // A non-empty Lng is only a fallback: when an ini file is loaded below, its language
            // entry overrides it.
            if ( Lng != "" )
            {
                Langue = Lng;
            }
            Fichier_Ini = Nom_Fichier_Ini;
            if (Nom_Fichier_Ini == "")
            {
                // With no path given, tools.ini in the current directory is used. If that file is
                // missing, a default one is written with language F, mode_asp N, pays B and an
                // empty save directory, so the next block has a file to load.
                Nom_Fichier_Ini = System.Environment.CurrentDirectory + @"\tools.ini";
                if (!File.Exists(Nom_Fichier_Ini))
                {
                    // Written with Encoding.Default, the system ANSI code page. The file is never
                    // overwritten here, since this runs only when it does not exist.
                    StreamWriter f = new System.IO.StreamWriter(Nom_Fichier_Ini, false,System.Text.Encoding.Default);
                    f.WriteLine("[tools]");
                    f.WriteLine("save_directory=");
                    f.WriteLine("language=F");
                    f.WriteLine("mode_asp=N");
                    f.WriteLine("pays=B");
                    f.Close();
                }
            }
            if (Nom_Fichier_Ini != "")
            {
                if(File.Exists(Nom_Fichier_Ini))
                {
                    // Recorded only when the file exists. Changer_Langue checks this value before
                    // writing the language back, so it never creates an ini file itself.
                    Variables_Globales.Nom_Fichier_Ini = Nom_Fichier_Ini;
                    IniFile IniFile = new IniFile();
                    IniFile.Load(Nom_Fichier_Ini);
                    // Only "F" in any case gives French; any other value, such as "N" or "", gives
                    // Dutch. Since Changer_Langue later writes "N" for Dutch, a line language=X
                    // becomes language=N after start-up.
                    if (IniFile.GetValue("tools", "language").ToUpper() == "F")
                    {
                        Langue = "FR";
                    }
                    else
                    {
                        Langue = "NL";
                    }
                    string Asp = IniFile.GetValue("tools", "mode_asp").ToUpper();
                    // Country code in upper case. An empty value is replaced by "B" and saved at
                    // once, so the next start reads "B" directly.
                    Variables_Globales.Pays = IniFile.GetValue("tools", "pays").ToUpper();
                    if (Variables_Globales.Pays == "")
                    {
                        Variables_Globales.Pays = "B";
                        IniFile.SetValue("tools", "pays", "B");
                        IniFile.Save();
                    }
                    // ASP mode accepts "Y" or "YES" in any case. Any other value turns it off and
                    // clears the ASP save directory.
                    if (Asp == "Y"  || Asp == "YES")
                    {
                        Variables_Globales.Mode_Asp = true;
                        // Lower-cased before it is split, so the drive letter taken from it below
                        // is lower case too.
                        Variables_Globales.Save_Directory_Asp = IniFile.GetValue("tools", "save_directory").ToLower();
                        // In ASP mode, Save As and the language choice are hidden. Saving then
                        // goes only through SaveFile, and the language stays the one from the ini
                        // file.
                        saveAsToolStripMenuItem.Visible = false;
                        LangueToolStripMenuItem.Visible = false;
                        // Worked example: save_directory "\\client\c$\exports" splits on '$' into
                        // "\\client\c" and "\exports". Lecteur becomes "c", Repertoire_Asp becomes
                        // "c:\exports" and Drive_Unc becomes "\\client\c$\". A local path such as
                        // "c:\exports" has no '$' and is kept as it is; an empty value leaves the
                        // drive to be entered in the browser.
                        string[] tab = Variables_Globales.Save_Directory_Asp.Split('$');
                        // GetUpperBound(0) is the index of the last piece, so a value above 0
                        // means at least one '$' was found. With several '$', only the end of the
                        // first piece and the whole last piece are used.
                        int i = tab.GetUpperBound(0);
                        if (i > 0)
                        {
                            // The drive letter is the single character just before the first '$'.
                            Variables_Globales.Lecteur = tab[0].Substring(tab[0].Length-1,1);
                            Variables_Globales.Repertoire_Asp = Variables_Globales.Lecteur + ":" + tab[i];
                        }
                        else if (tab[0] != "")
                        {
                            // Without any '$', the first character of the path is taken as the
                            // drive letter and the whole path is kept as the directory.
                            Variables_Globales.Lecteur = tab[0].Substring(0, 1);
                            Variables_Globales.Repertoire_Asp = tab[0];
                        }
                        // Built in every ASP case. When the save directory is empty, neither
                        // branch above runs, so Lecteur keeps whatever value it already had.
                        Variables_Globales.Drive_Unc = @"\\client\" + Variables_Globales.Lecteur + @"$\";
                    }
                    else
                    {
                        Variables_Globales.Mode_Asp = false;
                        Variables_Globales.Save_Directory_Asp = "" ;
                    }
                }
                else
                {
                    // Reached only when an explicit ini path was given and the file is missing.
                    // Variables_Globales is then left untouched and Langue keeps Lng or its "FR"
                    // default.
                    MessageBox.Show("File ini doesn't exist", "Error");                 
                }
            }
            // The designer checks Français by default, so only the Dutch case needs the check
            // marks swapped before the labels are translated.
            if (Langue == "NL")
            {
                françaisToolStripMenuItem.Checked = false;
                néerlandaisToolStripMenuItem.Checked = true;
            }
            // Besides translating the labels, this call writes the language back to the ini file
            // when one was loaded.
            Changer_Langue();
            bool Ouvert = false;
            if (Nom_Fichier != "")
            {
                // Upper-cased so that the name tests below ignore case. The upper-cased path is
                // also what the editors receive.
                Nom_Fichier = Nom_Fichier.ToUpper();
                if (File.Exists(Nom_Fichier))
                {
                    Nom_Fichier = Nom_Fichier.ToUpper();
                    // These tests are separate ifs, not else-ifs, so one name can open several
                    // editors. Any name containing "823_" opens Frm_Lorralor, whatever comes
                    // before it.
                    if (Nom_Fichier.IndexOf("FOPAI_0823_") > -1 || Nom_Fichier.IndexOf("823_") > -1)
                    {
                        Ouvrir_Fenetre_Lorralor(Nom_Fichier);
                    }
                    FileInfo Info = new FileInfo(Nom_Fichier);
                    // A .CSV file goes to Frm_Lorralor only when its name contains "998_"; other
                    // CSV names just fall through to the remaining tests.
                    if (Info.Extension.ToUpper() == ".CSV" && Nom_Fichier.IndexOf("998_") > -1)
                    {
                        Ouvrir_Fenetre_Lorralor(Nom_Fichier);
                    }
                    if (Nom_Fichier.IndexOf("FOPAI_0826_") > -1 || Nom_Fichier.IndexOf("826_") > -1)
                    {
                        Ouvrir_Fenetre_Lorralor_Etranger(Nom_Fichier);
                    }
                    // Example: "C:\IN\40883_A.XML" matches both "883_" and "40883_", so the SEPA
                    // editor receives that file and Ouvert is set.
                    if (Nom_Fichier.IndexOf("FOPAI_0881_") > -1 ||
                            Nom_Fichier.IndexOf("883_") > -1 ||
                            Nom_Fichier.IndexOf("40881_") > -1 ||
                            Nom_Fichier.IndexOf("40883_") > -1
                       )
                    {
                        Ouvrir_Fenetre_Lorralor_Sepa(Nom_Fichier);
                        // Only the SEPA branch sets this flag. After a Lorralor or foreign editor
                        // opens, the empty SEPA editor is still opened below.
                        Ouvert = true;
                    }
                   
                }
                else
                {
                    // The missing start-up file is reported, but the empty SEPA editor is still
                    // opened below because Ouvert stays false.
                    MessageBox.Show(Msg.GetMessage(Langue, "FICHIER_N_EXISTE_PAS"));
                }
            }
            // These menu entries are hidden after any start-up file has been opened. From then on,
            // the Lorralor and foreign editors can only be reached through a file name passed at start.
            lorralorToolStripMenuItem.Visible = false;
            // These entries are hidden on every start, whether or not Nom_Fichier was given.
            toolStripMenuItem1.Visible = false;
            lorralorIbanToolStripMenuItem.Visible = false;
            toolStripMenuItem2.Visible = false;

            // Without a SEPA start-up file, an empty SEPA editor is opened, so the window starts
            // with at least that editor.
            if (!Ouvert)
            {
                Ouvrir_Fenetre_Lorralor_Sepa("");
            }
       }

        /// <summary>
        /// Opens a plain Form as an MDI child. Its Name is empty, so it matches none of the cases
        /// in the Name-based dispatch handlers below.
        /// </summary>
        private void ShowNewForm(object sender, EventArgs e)
        {
            // Create a new instance of the child form.
            Form childForm = new Form();
            // Make it a child of this MDI form before showing it.
            childForm.MdiParent = this;
            childForm.Text = "Window " + childFormNumber++;
            childForm.Show();
        }

        /// <summary>
        /// Dispatch relies on each editor's Name being exactly "Tools", "Frm_Lorralor" or
        /// "Frm_Lorralor_Etranger". An active child with any other Name is ignored silently; the
        /// message box appears only when no child is active. Shared by the Open menu entry and the
        /// B_Ouvrir toolbar button.
        /// </summary>
        private void OpenFile(object sender, EventArgs e)
        {
            if ( ActiveMdiChild != null )
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Selectionner_Fichier();
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Selectionner_Fichier();
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Selectionner_Fichier();
                        break;
                }
            }
            else
            {
                MessageBox.Show(Msg.GetMessage(Langue,"SEL_MODE_GESTION"), this.Text);
            }
        }

        /// <summary>
        /// Uses the same Name-based dispatch as OpenFile. The menu entry that triggers it is hidden
        /// in ASP mode.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Enregistrer_Sous();
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Enregistrer_Sous();    
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Enregistrer_Sous();
                        break;
                }
            }
            else
            {
                MessageBox.Show(Msg.GetMessage(Langue,"SEL_MODE_GESTION"), this.Text);
            }
        }

        /// <summary>
        /// With no active child, this closes the main window. Otherwise only the active editor's
        /// Quitter_Fenetre runs and the main window stays open, so one more click is needed once
        /// every editor is closed. Shared by the Quitter menu entry and B_Quitter.
        /// </summary>
        private void Exit(object sender, EventArgs e)
        {
            if ( ActiveMdiChild == null )
            {
                this.Close();
            }
            else
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Quitter_Fenetre();
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Quitter_Fenetre();
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Quitter_Fenetre();
                        break;
                }

            }
        }

        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing forms while looping over it does not
            // disturb the loop. A child that cancels its own closing simply stays open.
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {

        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void lorralorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ouvrir_Fenetre_Lorralor("");
        }

        /// <summary>
        /// Searches every open form of the application, not only this window's children, and shows
        /// each one named "Frm_Lorralor". In that case Nom_Fichier is ignored, so an editor that is
        /// already open keeps its current file. A new editor is created with Nom_Fichier and Langue
        /// only when none is found.
        /// </summary>
        public void Ouvrir_Fenetre_Lorralor(String Nom_Fichier)
        {
            bool result = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Frm_Lorralor")
                {
                    result = true;
                    Frm_Lorralor Frm_Lorralor1 = (Frm_Lorralor)f;
                    Frm_Lorralor1.Show();
                }
            }
            if (!result)
            {
                Frm_Lorralor Frm_Lorralor1 = new Frm_Lorralor(Nom_Fichier,Langue);
                Frm_Lorralor1.MdiParent = this;
                Frm_Lorralor1.Show();
            }
        }

        /// <summary>
        /// Same single-instance rule as Ouvrir_Fenetre_Lorralor, keyed on "Frm_Lorralor_Etranger".
        /// </summary>
        private void Ouvrir_Fenetre_Lorralor_Etranger(String Nom_Fichier)
        {
            bool result = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Frm_Lorralor_Etranger")
                {
                    result = true;
                    Frm_Lorralor_Etranger Frm_Lorralor_Etranger1 = (Frm_Lorralor_Etranger)f;
                    Frm_Lorralor_Etranger1.Show();
                }
            }
            if (!result)
            {
                // Attached as a child of this window only when it is newly created. An editor
                // found above is shown wherever it already is.
                Frm_Lorralor_Etranger Frm_Lorralor_Etranger1 = new Frm_Lorralor_Etranger(Nom_Fichier,Langue); 
                Frm_Lorralor_Etranger1.MdiParent = this;
                Frm_Lorralor_Etranger1.Show();
            }
        }

        /// <summary>
        /// Single-instance opener for the SEPA editor. Its form Name "Tools" is also the key used
        /// by every dispatch switch in this class.
        /// </summary>
        private void Ouvrir_Fenetre_Lorralor_Sepa(String Nom_Fichier)
        {
            bool result = false;
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Tools")
                {
                    result = true;
                    Tools Tools1 = (Tools)f;
                    Tools1.Show();
                }
            }
            if (!result)
            {
                // Inside this block the local variable shadows the class name Tools. The state
                // changes that follow end with a sizable border and a maximized window.
                Tools Tools = new Tools(Nom_Fichier, Langue);
                Tools.MdiParent = this;
                Tools.WindowState = FormWindowState.Normal;
                Tools.FormBorderStyle = FormBorderStyle.None;
                Tools.WindowState = FormWindowState.Maximized;
                Tools.WindowState = FormWindowState.Normal;
                Tools.FormBorderStyle = FormBorderStyle.Sizable;
                Tools.WindowState = FormWindowState.Maximized;
                Tools.Show();
            }
        }

        private void lorralorSepaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ouvrir_Fenetre_Lorralor_Sepa("");
        }

        /// <summary>
        /// Relabels every menu item and toolbar tooltip from Msg in the current Langue. B_Rapport's
        /// tooltip and the Lorralor entry use fixed texts, the same in both languages.
        /// </summary>
        private void Changer_Langue()
        {
            B_Ouvrir.ToolTipText = Msg.GetMessage(Langue,"OUVRIR");
            B_Sauver.ToolTipText = Msg.GetMessage(Langue,"ENREGISTRER");
            B_Rapport.ToolTipText = "Rapport";
            B_Quitter.ToolTipText = Msg.GetMessage(Langue, "QUITTER");

            fileMenu.Text = Msg.GetMessage(Langue,"FICHIER");
            openToolStripMenuItem.Text = Msg.GetMessage(Langue,"OUVRIR");
            saveToolStripMenuItem.Text = Msg.GetMessage(Langue,"ENREGISTRER");
            saveAsToolStripMenuItem.Text = Msg.GetMessage(Langue,"ENREGISTRER_SOUS");
            exitToolStripMenuItem.Text = Msg.GetMessage(Langue,"QUITTER");
            toolsMenu.Text = Msg.GetMessage(Langue,"TRT_FICHIER");
            lorralorToolStripMenuItem.Text = "Lorralor";
            lorralorIbanToolStripMenuItem.Text = Msg.GetMessage(Langue,"LORRALOR_ETRANGER");
            lorralorSepaToolStripMenuItem.Text = Msg.GetMessage(Langue,"LORRALOR_SEPA");

            OptionToolStripMenuItem.Text = Msg.GetMessage(Langue,"OPTIONS");
            LangueToolStripMenuItem.Text = Msg.GetMessage(Langue,"LANGUE");
            françaisToolStripMenuItem.Text = Msg.GetMessage(Langue,"FRANCAIS");
            néerlandaisToolStripMenuItem.Text = Msg.GetMessage(Langue,"NEERLANDAIS");
            aideToolStripMenuItem.Text = Msg.GetMessage(Langue, "AIDE");

            // Passes the language to open editors, found by Name. Only the SEPA editor also has
            // its Langue field set before its own Changer_Langue call.
            foreach (Form f in Application.OpenForms)
            {
                switch(f.Name)
                {
                    case "Tools":
                        Tools frm_Sepa = (Tools)f;
                        frm_Sepa.Langue = Langue;
                        frm_Sepa.Changer_Langue(Langue);
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor Frm_Lorralor1 = (Frm_Lorralor)f;
                        Frm_Lorralor1.Changer_Langue(Langue);
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger Frm_Lorralor_Etranger1 = (Frm_Lorralor_Etranger)f;
                        Frm_Lorralor_Etranger1.Changer_Langue(Langue);
                        break;
                }
            }
            // Saves the choice as "F" for FR and "N" for any other Langue; the constructor reads
            // these back as FR and NL. Because the constructor also calls this method, the ini
            // file is rewritten on every start that loaded one.
            if (Variables_Globales.Nom_Fichier_Ini != "" && File.Exists(Variables_Globales.Nom_Fichier_Ini))
            {
                string Option_Langue = "";
                if (Langue == "FR")
                {
                    Option_Langue = "F";
                }
                else
                {
                    Option_Langue = "N";
                }
                IniFile IniFile = new IniFile();
                IniFile.Load(Variables_Globales.Nom_Fichier_Ini);
                IniFile.SetValue("tools", "language", Option_Langue);
                IniFile.Save();
            }
           
        }

        private void langueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void françaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both check marks are set by hand, so exactly one language stays checked.
            // Changer_Langue then relabels the window, updates the editors and saves the choice.
            françaisToolStripMenuItem.Checked = true;
            néerlandaisToolStripMenuItem.Checked = false;
            Langue = "FR";
            Changer_Langue();
        }

        private void néerlandaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            françaisToolStripMenuItem.Checked = false;
            néerlandaisToolStripMenuItem.Checked = true;
            Langue = "NL";
            Changer_Langue();
        }

        /// <summary>
        /// Passes each editor its own current file field, Fichier_Xml or Fichier_Lorralor, together
        /// with the mode string "Enregistrer". Shared by the Save menu entry and B_Sauver.
        /// </summary>
        private void SaveFile(object sender, EventArgs e)
        {
           if (ActiveMdiChild != null)
           {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Sauver_Fichier(child.Fichier_Xml,"Enregistrer");
                     break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Sauver_Fichier(child1.Fichier_Lorralor, "Enregistrer");  
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Sauver_Fichier(child2.Fichier_Lorralor, "Enregistrer");
                        break;
                }

           }
           else
           {
               MessageBox.Show(Msg.GetMessage(Langue,"SEL_MODE_GESTION"),this.Text);
           }
        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void Effacer_Donneur_Ordre_Courant(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        break;
                }
            }
        }

        private void lorralorIbanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Ouvrir_Fenetre_Lorralor_Etranger("");
        }

        /// <summary>
        /// This handler and the two after it forward to the same-named method of the active editor.
        /// Unlike OpenFile, they show no message when no child is active.
        /// </summary>
        private void B_Effacer_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        // The same false argument is passed to all three editor types.
                        child.Effacer_Donneurs_Ordres_Selectionnes(false);
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Effacer_Donneurs_Ordres_Selectionnes(false);
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Effacer_Donneurs_Ordres_Selectionnes(false);
                        break;
                }
            }
        }

        private void B_Effacer_Beneficiaires_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Effacer_Beneficiaires_Selectionnes();
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Effacer_Beneficiaires_Selectionnes();
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Effacer_Beneficiaires_Selectionnes();
                        break;
                }
            }
        }

        private void B_Exporter_Donneurs_Ordres_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Exporter_Donneur_Ordres();
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Exporter_Donneur_Ordres();
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Exporter_Donneur_Ordres();
                        break;
                }
            }
        }

        /// <summary>
        /// Triggered by the toolbar report button. With no active child, it shows the same
        /// SEL_MODE_GESTION message as Open and Save.
        /// </summary>
        private void B_Rapport_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
            {
                switch (ActiveMdiChild.Name)
                {
                    case "Tools":
                        Tools child = (Tools)this.ActiveMdiChild;
                        child.Afficher_Rapport();
                        break;
                    case "Frm_Lorralor":
                        Frm_Lorralor child1 = (Frm_Lorralor)this.ActiveMdiChild;
                        child1.Afficher_Rapport();
                        break;
                    case "Frm_Lorralor_Etranger":
                        Frm_Lorralor_Etranger child2 = (Frm_Lorralor_Etranger)this.ActiveMdiChild;
                        child2.Afficher_Rapport();
                        break;
                }
            }
            else
            {
                MessageBox.Show(Msg.GetMessage(Langue, "SEL_MODE_GESTION"), this.Text);
            }
        }

        private void aideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A new help window is created on each click and is not made an MDI child. Any
                // exception while building or showing it is discarded, so no message appears.
                Aide AideF = new Aide(Langue);
                AideF.Show();
            }
            catch (Exception)
            {
            }
        }

        private void Mdi_Application_Tools_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Runs when the window is first loaded, after the constructor. Country "F" hides the
        /// language menu even outside ASP mode.
        /// </summary>
        private void Mdi_Application_Tools_Load(object sender, EventArgs e)
        {
            if (Variables_Globales.Pays == "F")
            {
                this.LangueToolStripMenuItem.Visible = false;
            }
            // Sous Mono, les éditeurs ouverts par le constructeur restent cachés : ils sont
            // montrés une fois la fenêtre principale affichée.
            foreach (Form Enfant in MdiChildren)
            {
                // MdiChildren holds the editors created by the constructor, since each was
                // attached with MdiParent = this.
                Enfant.Show();
            }
        }
    }
}
