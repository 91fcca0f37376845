/*
 * A dialog for browsing folders and picking one payment file. The drive box, the path label, the
 * folder list and the filtered file list all read and write shared static fields in
 * Variables_Globales. On load it shows the stored drive and folder, sets the captions, fills the
 * filter choices, then lists the folders. Each listing turns the "x:\" path into the
 * "\\client\x$\" form used for disk access, and turns results back for display. Picking a file
 * with OK or a double-click stores its full path in Nom_Fichier_Selectionne and writes the folder
 * to the ini file; the close button clears the name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using System.Security.AccessControl;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;
using System.IO;


namespace Tools
{
    public class Selection_Fichier_Asp2 : System.Windows.Forms.Form
    {


        /// <summary>
        /// Picks the filter set and search patterns; the switches act only on "LORRALOR",
        /// "LORRALOR_ETR" and "SEPA".
        /// </summary>
        private string Type_Paiement;
        /// <summary>
        /// Language key passed to every Msg.GetMessage call for captions and alerts.
        /// </summary>
        private string Langue;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox Txt_Disque;
        private System.Windows.Forms.GroupBox Gb_Disque;
        private System.Windows.Forms.GroupBox Gb_Repertoire;
        private System.Windows.Forms.ListBox Lst_Repertoire;
        private System.Windows.Forms.GroupBox Gb_Fichier;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader Files;
        private System.Windows.Forms.GroupBox Gb_Chemin;
        /// <summary>
        /// The label's text is the navigation state, the current folder in "x:\" form, not just a
        /// display; both listings and the ".." step read it.
        /// </summary>
        private System.Windows.Forms.Label Lbl_Chemin;
        private System.Windows.Forms.ComboBox Cmb_Filter;
        private System.Windows.Forms.Button Cb_Ok;
        private System.Windows.Forms.Button B_Aller_Vers;
        private Message Msg = new Message();
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Stores the payment type and language read by Load and the filter and listing code.
        /// </summary>
        public Selection_Fichier_Asp2(string Type_Fichier_Paiement, string Lg)
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
            Type_Paiement = Type_Fichier_Paiement;
            Langue = Lg;
        }


        /// <summary>
        /// Order matters: captions first, then filters, whose first selection already triggers a
        /// file listing, then Lister_Repertoire, which normalises the path and lists files again
        /// for it.
        /// </summary>
        private void Selection_Fichier_Asp2_Load(object sender, System.EventArgs e)
        {

            // The drive box shows the stored letter in "x:\" form, the form Lister_Repertoire
            // reads its first character from.
            Txt_Disque.Text = Variables_Globales.Lecteur + ":\\";

            Lbl_Chemin.Text = Variables_Globales.Repertoire_Asp;

            Initialiser_Langue();
            Gerer_Filtre_Depart();
            Lister_Repertoire();
        }
        #endregion

        #region Generic procedures
        private void Initialiser_Langue()
        {
            this.Text = Msg.GetMessage(Langue, "SELECION_FICHIER");
            Gb_Repertoire.Text = Msg.GetMessage(Langue, "REPERTOIRE");
            Gb_Disque.Text = Msg.GetMessage(Langue, "LECTEUR");
            Gb_Chemin.Text = Msg.GetMessage(Langue, "CHEMIN");
            Gb_Fichier.Text = Msg.GetMessage(Langue, "FICHIER");
        }

        /// <summary>
        /// With an empty path the folder list is only cleared. Example: label "C:\Data" with box
        /// "C:\" gives Lecteur "c", label "C:\Data\", Repertoire_Asp "c:\data\" and
        /// Save_Directory_Asp "\\client\c$\data\".
        /// </summary>
        private void Lister_Repertoire()
        {//Liste directories
            Lst_Repertoire.Items.Clear();
            if (Lbl_Chemin.Text != "")
            {
                // ".." is always the first entry, even at a drive root, so a double-click can step
                // up.
                Lst_Repertoire.Items.Add("..");
                // The letter comes from the drive box, not from the path label.
                Variables_Globales.Lecteur = Txt_Disque.Text.Substring(0, 1).ToLower();

                // The trailing backslash is needed by the ".." step, which drops the last two
                // Split parts and expects the last one to be empty.
                if (Lbl_Chemin.Text.Substring(Lbl_Chemin.Text.Length - 1, 1) != "\\")
                {
                    Lbl_Chemin.Text = Lbl_Chemin.Text + "\\";
                }

                // The path is lowered before the replace so "C:\" and "c:\" both match the "x:\"
                // prefix being swapped for the share form.
                Variables_Globales.Save_Directory_Asp = Lbl_Chemin.Text.ToLower().Replace(Variables_Globales.Lecteur + ":\\", "\\\\client\\" + Variables_Globales.Lecteur + "$\\").ToLower();
                Variables_Globales.Repertoire_Asp = Lbl_Chemin.Text.ToLower();
                Variables_Globales.Drive_Unc = "\\\\client\\" + Variables_Globales.Lecteur + "$\\";
                if (System.IO.Directory.Exists(Variables_Globales.Save_Directory_Asp))
                {


                    string[] dirs = new string[0];
                    // A folder that exists but may not be read is listed empty, with the reason.
                    try
                    {
                        dirs = System.IO.Directory.GetDirectories(Variables_Globales.Save_Directory_Asp);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        MessageBox.Show(ex.Message, this.Text);
                    }

                    // For each directory found
                    for (int i = 0; i <= dirs.GetUpperBound(0); i++)
                    {
                        // GetDirectories returns paths under the share form; lowering each one
                        // makes its prefix match Drive_Unc so it shows as "x:\..." and can be put
                        // straight into the label.
                        Lst_Repertoire.Items.Add(dirs[i].ToLower().Replace(Variables_Globales.Drive_Unc, Variables_Globales.Lecteur + ":\\"));
                    }
                    Lister_Les_Fichier();
                }
                else
                {
                    // A missing folder clears the path and both lists; ListView.Clear also drops
                    // the columns, so the "Files" header is added again.
                    MessageBox.Show(Msg.GetMessage(Langue, "REPERTOIRE_INEXISTANT"), this.Text);
                    Lbl_Chemin.Text = "";
                    Lst_Repertoire.Items.Clear();
                    listView1.Clear();
                    listView1.Columns.Add("Files");
                    listView1.Columns[0].Width = 500;
                }

            }
        }



        /// <summary>
        /// Navigates on double-click. For "..", "c:\data\sub\" splits into four parts, _max is 3,
        /// and the loop keeps "c:\data\". At "c:\", _max is 1, so the path stays and the folder is
        /// just listed again.
        /// </summary>
        private void Lst_Repertoire_DoubleClick(object sender, System.EventArgs e)
        {
            if (Lst_Repertoire.SelectedItem == null)
            {
                return;
            }

            if (Lst_Repertoire.SelectedItem.ToString() == "..")
            {

                string[] _rep = Lbl_Chemin.Text.Split('\\');

                int _max = _rep.GetUpperBound(0);
                int i; string rep = "";


                if (_max > 1)
                {
                    for (i = 0; i < _max - 1; i++)
                    {
                        rep = rep + _rep[i] + "\\";
                    }
                    Lbl_Chemin.Text = rep;
                }


            }
            else
            {
                // Folder entries are full "x:\..." paths, so the label takes one as the new
                // current folder.
                Lbl_Chemin.Text = Lst_Repertoire.SelectedItem.ToString();
            }

            Lister_Repertoire();

        }


        /// <summary>
        /// Rebuilds the file list for the current folder. It turns the filter code into a search
        /// pattern for the payment type, so LORRALOR with "823" searches "Fopai_0823*.*" and SEPA
        /// with "xml" searches "*.xml".
        /// </summary>
        private void Lister_Les_Fichier()
        {
            string Extension_Filtre = "";

            // Clear also removes columns, so the single wide "Files" column is recreated before
            // items are added.
            listView1.Clear();
            listView1.Columns.Add("Files");
            listView1.Columns[0].Width = 500;




            // Filter items are ListItem objects so the code value ("823", "lorralor", "allfiles"...) is
            // kept apart from the display text. A selection must exist here.
            System.Web.UI.WebControls.ListItem _elem = (System.Web.UI.WebControls.ListItem)Cmb_Filter.Items[Cmb_Filter.SelectedIndex];

            switch (Type_Paiement)
            {
                case "LORRALOR":
                    switch (_elem.Value)
                    {

                        case "lorralor":
                            Extension_Filtre = "lorralor*.*";
                            break;
                        case "823":
                            Extension_Filtre = "Fopai_0823*.*";
                            break;
                        case "allfiles":
                            Extension_Filtre = "*.*";
                            break;

                    }
                    break;
                case "LORRALOR_ETR":
                    switch (_elem.Value)
                    {

                        case "lorralor":
                            Extension_Filtre = "lorralor*.*";
                            break;
                        case "826":
                            Extension_Filtre = "Fopai_0826*.*";
                            break;
                        case "allfiles":
                            Extension_Filtre = "*.*";
                            break;

                    }
                    break;
                case "SEPA":
                    switch (_elem.Value)
                    {
                        case "allfiles":
                            Extension_Filtre = "*.*";
                            break;
                        case "xml":
                            Extension_Filtre = "*.xml";
                            break;
                        case "csv":
                            Extension_Filtre = "*.csv";
                            break;
                    }
                    break;
            }
            // Uses the share path stored by the last Lister_Repertoire, so after a failed folder
            // check it still reads the previous folder.
            if (System.IO.Directory.Exists(Variables_Globales.Save_Directory_Asp))
            {
                string[] _filePaths = new string[0];
                // Lister_Repertoire has already told why a folder that may not be read is empty.
                try
                {
                    _filePaths = Directory.GetFiles(Variables_Globales.Save_Directory_Asp, Extension_Filtre);
                }
                catch (UnauthorizedAccessException)
                {
                }
                foreach (string _filePath in _filePaths)
                {

                    ListViewItem _item = new ListViewItem(Path.GetFileName(_filePath));
                    // The Tag keeps the full share-form path handed back to the caller; only the
                    // file name is shown.
                    _item.Tag = _filePath;
                    listView1.Items.Add(_item);
                }

            }
            // Any new listing drops an earlier choice, so a name from another folder or filter is
            // never returned.
            Variables_Globales.Nom_Fichier_Selectionne = "";
        }




        /// <summary>
        /// Fills the filter combo for the payment type; the first entry becomes the default, so
        /// SEPA starts on "*.csv". Setting SelectedIndex raises SelectedIndexChanged, which lists
        /// files.
        /// </summary>
        private void Gerer_Filtre_Depart()
        {
            switch (Type_Paiement)
            {
                case "LORRALOR":
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("LORRALOR File (Fopai_0823*.*)", "823"));
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("LORRALOR File (Lorralor*.*)", "lorralor"));
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("All Files (*.*)", "allfiles"));
                    break;
                case "LORRALOR_ETR":
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("LORRALOR File (Fopai_0826*.*)", "826"));
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("LORRALOR File (Lorralor*.*)", "lorralor"));
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("All Files (*.*)", "allfiles"));
                    break;
                case "SEPA":
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("Csv File(*.csv)", "csv"));
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("All Files (*.*)", "allfiles"));
                    Cmb_Filter.Items.Add(new System.Web.UI.WebControls.ListItem("Sepa File(*.xml)", "xml"));

                    break;
            }
            // An unknown payment type leaves the combo empty, and no index is set.
            if (Cmb_Filter.Items.Count > 0)
            {
                Cmb_Filter.SelectedIndex = 0;
            }
        }


        #endregion

        /// <summary>
        /// A new filter lists files only; the folder list stays as it is.
        /// </summary>
        private void Cmb_Filter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Lister_Les_Fichier();

        }

        /// <summary>
        /// Leaving the drive box applies the typed drive, as Enter does in the KeyPress handler.
        /// </summary>
        private void Txt_Disque_Validated(object sender, System.EventArgs e)
        {
            Changer_Lecteur();

        }

        private void Txt_Disque_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Changer_Lecteur();

            }
        }

        /// <summary>
        /// Normalises the typed drive: "d" becomes "d:\", "d:" becomes "d:\", and longer text is
        /// kept as typed with only its first character used as the letter. Empty text keeps the old
        /// letter but is reported as no drive.
        /// </summary>
        private void Changer_Lecteur()
        {
            bool _good = true;

            switch (Txt_Disque.Text.Length)
            {
                case 0:
                    _good = false;
                    break;
                case 1:
                    Txt_Disque.Text = Txt_Disque.Text + ":\\";
                    break;
                case 2:
                    Txt_Disque.Text = Txt_Disque.Text + "\\";
                    break;


            }


            // The earlier letter is kept so the current folder is kept when the drive has not
            // changed.
            string _lect_tmp = Variables_Globales.Lecteur;

            if (_good)
            {
                Variables_Globales.Lecteur = Txt_Disque.Text.Substring(0, 1).ToLower();
            }
            // Repertoire_Asp is set to the drive root here; Lister_Repertoire rewrites it from the
            // label when it runs.
            Variables_Globales.Repertoire_Asp = Variables_Globales.Lecteur + ":\\";

            Variables_Globales.Drive_Unc = "\\\\client\\" + Variables_Globales.Lecteur + "$\\";

            // The drive is checked through its share form, the same form used for listing.
            if (!System.IO.Directory.Exists(Variables_Globales.Drive_Unc) || !_good)
            {
                MessageBox.Show(Msg.GetMessage(Langue, "NO_DRIVE"), this.Text);
                Lbl_Chemin.Text = "";
                Lst_Repertoire.Items.Clear();
                listView1.Clear();
                listView1.Columns.Add("Files");
                listView1.Columns[0].Width = 500;
            }
            else
            {
                // The path is reset when the letter changes, or when it was cleared, so pressing
                // Enter on the same drive keeps the current folder.
                if (_lect_tmp != Variables_Globales.Lecteur || Lbl_Chemin.Text == "")
                {
                    Lbl_Chemin.Text = Txt_Disque.Text;
                }

                Lister_Repertoire();
            }

        }

        private void Txt_Disque_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void listView1_DoubleClick(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {

                // Stores the full share-form path from the Tag as the result.
                Variables_Globales.Nom_Fichier_Selectionne = listView1.SelectedItems[0].Tag.ToString();
                // The folder is saved before closing, so the ini holds the folder the file came
                // from.
                Sauver_Fichier_ini();
                // Mono valide encore la zone du lecteur à la fermeture, ce qui relit le dossier
                // et efface le choix.
                Txt_Disque.CausesValidation = false;
                this.Close();
            }
        }

        private void Lst_Repertoire_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Loads the ini named in Variables_Globales, sets "save_directory" in section "tools" to
        /// the current share-form folder, and writes it back.
        /// </summary>
        private void Sauver_Fichier_ini()
        {
            IniFile ini = new IniFile();
            ini.Load(Variables_Globales.Nom_Fichier_Ini);
            ini.SetValue("tools","save_directory", Variables_Globales.Save_Directory_Asp);
            ini.Save();
        }

        /// <summary>
        /// Closing without a choice leaves an empty name for the caller.
        /// </summary>
        private void B_Aller_Vers_Click(object sender, System.EventArgs e)
        {
            Variables_Globales.Nom_Fichier_Selectionne = "";
            this.Close();
        }

        /// <summary>
        /// The OK button does the same as a double-click on a file, and does nothing while no file
        /// is selected.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {

                Variables_Globales.Nom_Fichier_Selectionne = listView1.SelectedItems[0].Tag.ToString();
                Sauver_Fichier_ini();
                // Mono valide encore la zone du lecteur à la fermeture, ce qui relit le dossier
                // et efface le choix.
                Txt_Disque.CausesValidation = false;
                this.Close();
            }
        }



        /// <summary>
        /// Libérer les ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.Txt_Disque = new System.Windows.Forms.TextBox();
            this.Gb_Disque = new System.Windows.Forms.GroupBox();
            this.Gb_Repertoire = new System.Windows.Forms.GroupBox();
            this.Lst_Repertoire = new System.Windows.Forms.ListBox();
            this.Gb_Fichier = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Files = new System.Windows.Forms.ColumnHeader();
            this.Gb_Chemin = new System.Windows.Forms.GroupBox();
            this.Lbl_Chemin = new System.Windows.Forms.Label();
            this.Cmb_Filter = new System.Windows.Forms.ComboBox();
            this.Cb_Ok = new System.Windows.Forms.Button();
            this.B_Aller_Vers = new System.Windows.Forms.Button();
            this.Gb_Disque.SuspendLayout();
            this.Gb_Repertoire.SuspendLayout();
            this.Gb_Fichier.SuspendLayout();
            this.Gb_Chemin.SuspendLayout();
            this.SuspendLayout();
            // 
            // Txt_Disque
            // 
            this.Txt_Disque.Location = new System.Drawing.Point(6, 18);
            this.Txt_Disque.Name = "Txt_Disque";
            this.Txt_Disque.Size = new System.Drawing.Size(47, 20);
            this.Txt_Disque.TabIndex = 9;
            this.Txt_Disque.TextChanged += new System.EventHandler(this.Txt_Disque_TextChanged);
            this.Txt_Disque.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Disque_KeyPress);
            this.Txt_Disque.Validated += new System.EventHandler(this.Txt_Disque_Validated);
            // 
            // Gb_Disque
            // 
            this.Gb_Disque.Controls.Add(this.Txt_Disque);
            this.Gb_Disque.Location = new System.Drawing.Point(12, 6);
            this.Gb_Disque.Name = "Gb_Disque";
            this.Gb_Disque.Size = new System.Drawing.Size(66, 44);
            this.Gb_Disque.TabIndex = 1;
            this.Gb_Disque.TabStop = false;
            this.Gb_Disque.Text = "Lecteur";
            // 
            // Gb_Repertoire
            // 
            this.Gb_Repertoire.Controls.Add(this.Lst_Repertoire);
            this.Gb_Repertoire.Location = new System.Drawing.Point(12, 98);
            this.Gb_Repertoire.Name = "Gb_Repertoire";
            this.Gb_Repertoire.Size = new System.Drawing.Size(302, 330);
            this.Gb_Repertoire.TabIndex = 11;
            this.Gb_Repertoire.TabStop = false;
            this.Gb_Repertoire.Text = "Répertoire";
            // 
            // Lst_Repertoire
            // 
            this.Lst_Repertoire.BackColor = System.Drawing.Color.White;
            this.Lst_Repertoire.FormattingEnabled = true;
            this.Lst_Repertoire.HorizontalScrollbar = true;
            this.Lst_Repertoire.Location = new System.Drawing.Point(12, 19);
            this.Lst_Repertoire.Name = "Lst_Repertoire";
            this.Lst_Repertoire.Size = new System.Drawing.Size(275, 290);
            this.Lst_Repertoire.TabIndex = 3;
            this.Lst_Repertoire.SelectedIndexChanged += new System.EventHandler(this.Lst_Repertoire_SelectedIndexChanged);
            this.Lst_Repertoire.DoubleClick += new System.EventHandler(this.Lst_Repertoire_DoubleClick);
            // 
            // Gb_Fichier
            // 
            this.Gb_Fichier.Controls.Add(this.listView1);
            this.Gb_Fichier.Location = new System.Drawing.Point(320, 98);
            this.Gb_Fichier.Name = "Gb_Fichier";
            this.Gb_Fichier.Size = new System.Drawing.Size(374, 330);
            this.Gb_Fichier.TabIndex = 11;
            this.Gb_Fichier.TabStop = false;
            this.Gb_Fichier.Text = "Fichier";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Files});
            this.listView1.Location = new System.Drawing.Point(6, 19);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(356, 290);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // Files
            // 
            this.Files.Text = "Files";
            this.Files.Width = 500;
            // 
            // Gb_Chemin
            // 
            this.Gb_Chemin.Controls.Add(this.Lbl_Chemin);
            this.Gb_Chemin.Location = new System.Drawing.Point(12, 51);
            this.Gb_Chemin.Name = "Gb_Chemin";
            this.Gb_Chemin.Size = new System.Drawing.Size(507, 44);
            this.Gb_Chemin.TabIndex = 10;
            this.Gb_Chemin.TabStop = false;
            this.Gb_Chemin.Text = "Chemin";
            // 
            // Lbl_Chemin
            // 
            this.Lbl_Chemin.AutoSize = true;
            this.Lbl_Chemin.Location = new System.Drawing.Point(12, 20);
            this.Lbl_Chemin.Name = "Lbl_Chemin";
            this.Lbl_Chemin.Size = new System.Drawing.Size(0, 13);
            this.Lbl_Chemin.TabIndex = 0;
            // 
            // Cmb_Filter
            // 
            this.Cmb_Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Filter.FormattingEnabled = true;
            this.Cmb_Filter.Location = new System.Drawing.Point(525, 74);
            this.Cmb_Filter.Name = "Cmb_Filter";
            this.Cmb_Filter.Size = new System.Drawing.Size(169, 21);
            this.Cmb_Filter.TabIndex = 9;
            this.Cmb_Filter.SelectedIndexChanged += new System.EventHandler(this.Cmb_Filter_SelectedIndexChanged);
            // 
            // Cb_Ok
            // 
            this.Cb_Ok.Location = new System.Drawing.Point(320, 435);
            this.Cb_Ok.Name = "Cb_Ok";
            this.Cb_Ok.Size = new System.Drawing.Size(36, 26);
            this.Cb_Ok.TabIndex = 13;
            this.Cb_Ok.Text = "OK";
            this.Cb_Ok.UseVisualStyleBackColor = true;
            this.Cb_Ok.Click += new System.EventHandler(this.button1_Click);
            // 
            // B_Aller_Vers
            // 
            this.B_Aller_Vers.Image = global::Tools.Properties.Resources.Pb_close;
            this.B_Aller_Vers.Location = new System.Drawing.Point(653, 435);
            this.B_Aller_Vers.Name = "B_Aller_Vers";
            this.B_Aller_Vers.Size = new System.Drawing.Size(36, 26);
            this.B_Aller_Vers.TabIndex = 12;
            this.B_Aller_Vers.UseVisualStyleBackColor = true;
            this.B_Aller_Vers.Click += new System.EventHandler(this.B_Aller_Vers_Click);
            // 
            // Selection_Fichier_Asp2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(717, 473);
            this.Controls.Add(this.Cb_Ok);
            this.Controls.Add(this.B_Aller_Vers);
            this.Controls.Add(this.Cmb_Filter);
            this.Controls.Add(this.Gb_Chemin);
            this.Controls.Add(this.Gb_Fichier);
            this.Controls.Add(this.Gb_Repertoire);
            this.Controls.Add(this.Gb_Disque);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Selection_Fichier_Asp2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Selection_Fichier_Asp2_Load);
            this.Gb_Disque.ResumeLayout(false);
            this.Gb_Disque.PerformLayout();
            this.Gb_Repertoire.ResumeLayout(false);
            this.Gb_Fichier.ResumeLayout(false);
            this.Gb_Chemin.ResumeLayout(false);
            this.Gb_Chemin.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
