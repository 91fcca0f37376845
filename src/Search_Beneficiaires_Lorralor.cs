using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tools.Langue;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace Tools
{
    /// <summary>
    /// Form permettant de faire une recherche sur les bénéficiaires... 
    /// Fonctionnement : En fonction des critères de recherche, l'utilisateur doit taper deux infos (critère 1 et critère 2) (le critère 2 n'est pris en compte que si critère_1= "compris entre")...
    /// En fonction des critères renseignés, on ajoute chaque bénéficiaire remplissant ces critères dans une liste que l'on afficha en affichage 
    /// Le datagridview séléctionnée est déclarée en publique pour n'avoir à le faire que 1 fois
    /// </summary>
    public partial class Search_Beneficiaires_Lorralor : Form
    {
        /// <summary>Form declancheur (FRM_LORRALOR)</summary>
        private Frm_Lorralor Frm_Lorralor = new Frm_Lorralor("", "");

        /// <summary>Liste des beneficiaires</summary>
        private List<Beneficiaires_Lorralor> Lst_Beneficiaires = new List<Beneficiaires_Lorralor>();

        /// <summary>objet DataSource permettant de stoker les datasources des datagrid déjà ouvert</summary>
        private BindingSource Binding_S = new BindingSource();

        /// <summary>Gestion des messges à tracer</summary>
        private Message Msg = new Message();

        /// <summary>Langue de l'applli</summary>
        string Langue = "";

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public Search_Beneficiaires_Lorralor()
        {
            //initialisation des blocs
            InitializeComponent();

            //Recherche de l'ecran declencheur
            foreach (Form Frm in Application.OpenForms)
            {
                // Matching is by the Name property, so if several forms carry that name the last
                // one listed wins. If none does, the field keeps the instance created at its
                // declaration and Langue stays empty.
                if (Frm.Name == "Frm_Lorralor")
                {
                    // This is the form whose Dgv_Beneficiaires is searched in B_Chercher_Click and
                    // scrolled in B_Aller_Vers_Click.
                    this.Frm_Lorralor = (Frm_Lorralor)Frm;

                    //Langue de l'applli
                    this.Langue = Frm_Lorralor.Langue;
                }
            }

            //ouverture dans le centre
            this.CenterToScreen();
        }

        /// <summary>
        /// initialisation au chargement de FRM
        /// </summary>
        private void Search_Beneficiaires_Lorralor_Load(object sender, EventArgs e)
        {
            //Intialisation des control de l'ecran
            Initialiser_Control_Ecran();

            // The delays are in milliseconds: a tip appears after 1 s, stays for 5 s, and takes
            // 0.5 s to move between the two buttons. ShowAlways shows the tips even when this form
            // is not active.
            System.Windows.Forms.ToolTip t = new System.Windows.Forms.ToolTip();

            t.AutoPopDelay = 5000;
            t.InitialDelay = 1000;
            t.ReshowDelay = 500;
            t.ShowAlways = true;

            t.SetToolTip(this.B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));
            t.SetToolTip(this.B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));

        }

        /// <summary>
        /// intialisation des control de l'ecran
        /// </summary>
        private void Initialiser_Control_Ecran()
        {
            //Titre de l'ecran
            this.Text = Msg.GetMessage(Langue, "BENEFICIAIRES");

            //Remplissage des libelles
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "BENEF_TROUVE");
            l_et.Text = Msg.GetMessage(Langue, "ET");

            //Criteres de recherche
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPTE"), "no_cpte"));
            // The name, the start of the ordinary communication, the first communication
            // continuation and the nature code are compared as text, while the account number and
            // the amount are compared as numbers.
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NOM"), "nom"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "MONTANT"), "montant"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "DEBUT_COM_ORDINAIRE"), "deb_com_ordi"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "PREMIERE_SUITE_COM"), "1ere_suite_com"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "CD_NATURE"), "cd_nature"));
            // Setting the index raises Cb_Criteres_SelectedIndexChanged, which fills
            // Cb_Comparaison. The Value of each item, not its translated text, is what the two
            // switches test, so the strings must stay identical in all three places.
            Cb_Criteres.SelectedIndex = 0;

            //ente DataGridView
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            // These header colours take effect only because EnableHeadersVisualStyles was turned
            // off just above. Otherwise the system theme draws the headers.
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;

            Dgv_Resultat_Recherche.BackgroundColor = Color.LightGray;
            Dgv_Resultat_Recherche.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.AlternatingRowsDefaultCellStyle.BackColor = Color.White;

            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Resultat_Recherche.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            //nombre de beneficiaires...
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");

        }

        /// <summary>
        /// Méthode permettant de remplir les valeurs de comparaisons en fonction du champ concerné (No_Compte, Montant)
        /// </summary>
        private void Remplir_Comparaison_Sans_Contient()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            // Only the numeric fields (account, amount) offer a range, and its Value must match
            // the "compris_entre" case in their search methods.
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            // Selecting "=" raises Cb_Comparaison_SelectedIndexChanged, which hides the second box
            // again.
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// Méthode permettant de remplir les valeurs de comparaisons en fonction du champ concerné (Nom_Beneficiaire, Debut_Commission_Ordinaire, Premiere_Suite_Communication, Code_Nature)
        /// </summary>
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            // The text fields offer "contient" in place of a range, and the Value must match the
            // "contient" case in their search methods.
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            // Selecting "=" raises Cb_Comparaison_SelectedIndexChanged, which hides the second box
            // again.
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// affichage du second critère uniquement pour "compris entre"
        /// </summary>
        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hiding the box does not clear its text. The amount and account searches read it
            // only for a range.
            if (((ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex]).Value == "compris_entre")
            {
                Txt_Critere_2.Visible = true;
                l_et.Visible = true;
            }
            else
            {
                Txt_Critere_2.Visible = false;
                l_et.Visible = false;
            }
        }

        /// <summary>
        /// interdiction d'écrire dans la grille de résutlat
        /// </summary>
        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Every edit is cancelled, so the user cannot change the result grid.
            e.Cancel = true;
        }

        /// <summary>
        /// Fonction permettant de capturer la ligne courante
        /// </summary>
        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on any cell marks its whole row, and that row's No_Ligne is what
            // B_Aller_Vers uses.
            if (Dgv_Resultat_Recherche.CurrentRow != null)
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }

        /// <summary>
        /// Méthode permettant de faire apparaître le bénéficiaire sélectionné dans le datagridview du bordereau de départ
        /// </summary>
        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {
            // No_Ligne of the chosen result is used directly as a zero-based row index in the main
            // grid. For example, No_Ligne 12 selects Rows[12], the thirteenth row.
            int index = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells[Enum_Nom_Champ_Lorralor.No_Ligne.ToString()].Value.ToString());

            // This scrolls the row to the top of the view first. Then the current cell moves to
            // column 0 of that row, and the whole row is marked selected.
            Frm_Lorralor.Dgv_Beneficiaires.FirstDisplayedScrollingRowIndex = index;
            Frm_Lorralor.Dgv_Beneficiaires.CurrentCell = Frm_Lorralor.Dgv_Beneficiaires.Rows[index].Cells[0];
            Frm_Lorralor.Dgv_Beneficiaires.Rows[index].Selected = true;
            Frm_Lorralor.Dgv_Beneficiaires.Refresh();

            // The window closes once the main grid shows the chosen beneficiary.
            this.Close();
        }

        /// <summary>
        /// Quitter l'ecran...
        /// </summary>
        private void B_Quitter_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Chargement des entêtes de la grille de résultat
        /// </summary>
        private void Charger_En_Tete()
        {
            // Columns are looked up by the names of Enum_Nom_Champ_Lorralor members, so each name must
            // match a column generated from a property of Beneficiaires_Lorralor. A name with no column
            // gives null here, and the assignment throws.
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Id_Donneur_Ordres.ToString()].Visible = false;
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Identifiant.ToString()].Visible = false;
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.No_Sequence.ToString()].Visible = false;
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Blanc.ToString()].Visible = false;
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Blanc_Type2.ToString()].Visible = false;

            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.No_Compte_Beneficiaire.ToString()].HeaderText = Msg.GetMessage(Langue, "COMPTE");
            // A custom numeric format pads to twelve digits. For example, 123456789002 shows as
            // "123-4567890-02" and 42 shows as "000-0000000-42".
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.No_Compte_Beneficiaire.ToString()].DefaultCellStyle.Format = "000-0000000-00";
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Nom_Beneficiaire.ToString()].HeaderText = Msg.GetMessage(Langue, "NOM");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Montant.ToString()].HeaderText = Msg.GetMessage(Langue, "MONTANT");
            // "c" formats with the current culture's currency symbol and decimals.
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Montant.ToString()].DefaultCellStyle.Format = "c";
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Debut_Commission_Ordinaire.ToString()].HeaderText = Msg.GetMessage(Langue, "DEBUT_COM_ORDINAIRE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Premiere_Suite_Communication.ToString()].HeaderText = Msg.GetMessage(Langue, "PREMIERE_SUITE_COM");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Code_Langue.ToString()].HeaderText = Msg.GetMessage(Langue, "CD_LANGUE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Code_Nature.ToString()].HeaderText = Msg.GetMessage(Langue, "CD_NATURE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.No_Reference.ToString()].HeaderText = Msg.GetMessage(Langue, "REFERENCE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Adresse_Beneficiaire.ToString()].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Code_Postal_Beneficiaire.ToString()].HeaderText = Msg.GetMessage(Langue, "CODE_POSTAL");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Localite_Beneficiaire.ToString()].HeaderText = Msg.GetMessage(Langue, "LOCALITE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Communication_Suite.ToString()].HeaderText = Msg.GetMessage(Langue, "COMMUNICATION_2EME_SUITE");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Code_Frais.ToString()].HeaderText = Msg.GetMessage(Langue, "CD_FRAIS");
            Dgv_Resultat_Recherche.Columns[Enum_Nom_Champ_Lorralor.Code_Civilite_Beneficiaire.ToString()].HeaderText = Msg.GetMessage(Langue, "CD_CIVIL");
        }

        /// <summary>
        /// Méthode permettant de faire la recherche d'un bénéficiere en fonction des critères de recherche...
        /// </summary>
        private void B_Chercher_Click(object sender, EventArgs e)
        {
            //bindingsource1 devient le datasource du Datagrid contenu dans le Form
            Binding_S = new BindingSource();
            // The main grid's DataSource must itself be a BindingSource that wraps a
            // List<Beneficiaires_Lorralor>. The next statement casts it to BindingSource, and its 'as'
            // gives null for any other list type. The list is read again on every search, so the
            // results always reflect the main grid's current content.
            Binding_S.DataSource = Frm_Lorralor.Dgv_Beneficiaires.DataSource;

            //on récupère la liste des beneficiaires stockée dans le BindingSource et on transmet cette valeur à la Liste de bénéficiaires
            Lst_Beneficiaires = ((BindingSource)Binding_S.DataSource).DataSource as List<Beneficiaires_Lorralor>;

            ListItem Element_Choisi = ((ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex]);
            ListItem Compare = ((ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex]);

            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            // These keys must be the Value strings added in Initialiser_Control_Ecran. An unknown
            // key leaves the empty result list.
            switch (Element_Choisi.Value)
            {
                case "no_cpte":
                    Liste_Resultat = Rechercher_Par_No_Cpte(Compare.Value);
                    break;
                case "nom":
                    Liste_Resultat = Rechercher_Par_Name(Compare.Value);
                    break;
                case "montant":
                    Liste_Resultat = Rechercher_Par_Montant(Compare.Value);
                    break;
                case "deb_com_ordi":
                    Liste_Resultat = Rechercher_Par_Deb_Com_Ordi(Compare.Value);
                    break;
                case "1ere_suite_com":
                    Liste_Resultat = Rechercher_Par_1ere_Suite_Com(Compare.Value);
                    break;
                case "cd_nature":
                    Liste_Resultat = Rechercher_Par_Code_Nature(Compare.Value);
                    break;
                default:
                    break;
            }

            //on affecte le résultat au datagrid de la form et on calcul le nbr de beneficiaires
            Dgv_Resultat_Recherche.DataSource = Liste_Resultat;
            // The count is read from the grid after binding, so it follows what the grid shows.
            l_Val_Nbr_Beneficiaires.Text = Dgv_Resultat_Recherche.RowCount.ToString();

            if (Liste_Resultat.Count > 0)
            {
                // Header texts and formats are applied only when there is at least one row. The
                // jump button is usable only then.
                Charger_En_Tete();
                B_Aller_Vers.Enabled = true;
            }
            else
                B_Aller_Vers.Enabled = false;
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des bénéficiaires possedant un No de compte {égal, superrieur, inférieur, superieur ou égal, inférieur ou égal, compris entre} au critère de recherche renseigné
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_No_Cpte(string Operateur_Comparaison)
        {
            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            // An empty box stands for 0, so "=" with nothing typed only matches account number 0.
            // long.Parse accepts digits with an optional sign, so the dashed form shown in the
            // grid ("000-0000000-00") does not parse.
            long Critere_1 = 0, Critere_2 = 0;

            try
            {
                if (Txt_Critere_1.Text != "")
                    Critere_1 = long.Parse(Txt_Critere_1.Text);

                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "")
                    Critere_2 = long.Parse(Txt_Critere_2.Text);
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "NO_CPT_KO"));
                return Liste_Resultat;
            }


            switch (Operateur_Comparaison)
            {
                case "=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                        {
                            return d.No_Compte_Beneficiaire == Critere_1;
                        });
                    break;
                case ">":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                        {
                            return d.No_Compte_Beneficiaire > Critere_1;
                        });
                    break;
                case ">=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                        {
                            return d.No_Compte_Beneficiaire >= Critere_1;
                        });
                    break;
                case "<":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                        {
                            return d.No_Compte_Beneficiaire < Critere_1;
                        });
                    break;
                case "<=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                        {
                            return d.No_Compte_Beneficiaire <= Critere_1;
                        });
                    break;
                case "compris_entre":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                        {
                            // Both bounds are inclusive: 100 and 200 match the range 100 to 200.
                            // If the first bound is greater than the second, nothing matches.
                            return d.No_Compte_Beneficiaire >= Critere_1 && d.No_Compte_Beneficiaire <= Critere_2;
                        });
                    break;
                default:
                    break;
            }

            return Liste_Resultat;
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des bénéficiaires possedant un nom {égal, superrieur, inférieur, superieur ou égal, inférieur ou égal, contient} au critère de recherche renseigné
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            // Both sides are uppercased with the current culture, so every comparison ignores
            // case. An empty box stays "", so "=" then only keeps empty names. Critere_2 is never
            // read by the text searches, since their list offers "contient" instead of
            // "compris_entre".
            string Critere_1 = "";
            string Critere_2 = "";

            if (Txt_Critere_1.Text != "")
                Critere_1 = Txt_Critere_1.Text.ToUpper();

            if (Txt_Critere_2.Text != "")
                Critere_2 = Txt_Critere_2.Text.ToUpper();

            int ret_Compar;
            switch (Operateur_Comparaison)
            {
                case "=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Nom_Beneficiaire.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // CompareTo uses the current culture's ordering, while "=" above uses
                        // ordinal equality. With the criterion "M", ">" also keeps "MARTIN",
                        // because a longer string sharing the prefix sorts after it.
                        ret_Compar = d.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar > 0;
                    });
                    break;
                case ">=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar >= 0;
                    });
                    break;
                case "<":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar < 0;
                    });
                    break;
                case "<=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Nom_Beneficiaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar <= 0;
                    });
                    break;
                case "contient":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // With an empty criterion, IndexOf("") returns 0, so "contient" then
                        // matches every beneficiary.
                        return ((d.Nom_Beneficiaire.ToUpper().IndexOf(Critere_1)) >= 0);


                    });
                    break;
                default:
                    break;
            }

            return Liste_Resultat;

        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des bénéficiaires possedant un montant {égal, superrieur, inférieur, superieur ou égal, inférieur ou égal, compris entre} au critère de recherche renseigné
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Montant(string Operateur_Comparaison)
        {
            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            try
            {
                // Empty boxes are written back as "0", so the user sees the 0 that was searched
                // for. Txt_Critere_2 is filled and checked even when it is hidden.
                if (Txt_Critere_1.Text.Trim() == "")
                    Txt_Critere_1.Text = "0";

                if (Txt_Critere_2.Text.Trim() == "")
                    Txt_Critere_2.Text = "0";

                // The parsed values are discarded; these calls only check that the boxes in use
                // hold a number. Dots become commas, so "12.50" and "12,50" are both read as 12,50
                // under a culture whose decimal separator is the comma.
                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));

            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));

                // On invalid input the search stops here and returns an empty list, so the grid is
                // cleared and the count shows 0.
                return Liste_Resultat;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // The criterion is parsed again as decimal for every beneficiary. Because
                        // the comparison is in decimal, 12,5 and 12,50 are equal.
                        return d.Montant == decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case ">":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Montant > decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case ">=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Montant >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case "<":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Montant < decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case "<=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Montant <= decimal.Parse(Txt_Critere_1.Text.Replace(".", ","));
                    });
                    break;
                case "compris_entre":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // Both bounds are inclusive. A hidden second box holds "0" after the check
                        // above, so the range is then empty unless the first bound is 0 or less.
                        return d.Montant >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) && d.Montant <= decimal.Parse(Txt_Critere_2.Text.Replace(".", ","));
                    });
                    break;
                default:
                    break;
            }

            return Liste_Resultat;
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des bénéficiaires possedant un debut_com_ordinaire {égal, superrieur, inférieur, superieur ou égal, inférieur ou égal, contient} au critère de recherche renseigné
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Deb_Com_Ordi(string Operateur_Comparaison)
        {
            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";

            if (Txt_Critere_1.Text != "")
                Critere_1 = Txt_Critere_1.Text.ToUpper();

            if (Txt_Critere_2.Text != "")
                Critere_2 = Txt_Critere_2.Text.ToUpper();


            int ret_Compar;
            switch (Operateur_Comparaison)
            {
                case "=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // Same rules as Rechercher_Par_Name: an uppercased ordinal "=",
                        // culture-ordered CompareTo for the other operators, and an empty
                        // criterion matches everything with "contient".
                        return d.Debut_Commission_Ordinaire.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar > 0;
                    });
                    break;
                case ">=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar >= 0;
                    });
                    break;
                case "<":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar < 0;
                    });
                    break;
                case "<=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Debut_Commission_Ordinaire.ToUpper().CompareTo(Critere_1);

                        return ret_Compar <= 0;
                    });
                    break;
                case "contient":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Debut_Commission_Ordinaire.ToUpper().IndexOf(Critere_1) >= 0;


                    });
                    break;
                default:
                    break;
            }

            return Liste_Resultat;

        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des bénéficiaires possedant un premiere_suite_communication {égal, superrieur, inférieur, superieur ou égal, inférieur ou égal, contient} au critère de recherche renseigné
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_1ere_Suite_Com(string Operateur_Comparaison)
        {
            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";

            if (Txt_Critere_1.Text != "")
                Critere_1 = Txt_Critere_1.Text.ToUpper();

            if (Txt_Critere_2.Text != "")
                Critere_2 = Txt_Critere_2.Text.ToUpper();

            int ret_Compar;
            switch (Operateur_Comparaison)
            {
                case "=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // Same rules as Rechercher_Par_Name: an uppercased ordinal "=",
                        // culture-ordered CompareTo for the other operators, and an empty
                        // criterion matches everything with "contient".
                        return d.Premiere_Suite_Communication.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1);

                        return ret_Compar > 0;
                    });
                    break;
                case ">=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1);

                        return ret_Compar >= 0;
                    });
                    break;
                case "<":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1);

                        return ret_Compar < 0;
                    });
                    break;
                case "<=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Premiere_Suite_Communication.ToUpper().CompareTo(Critere_1);

                        return ret_Compar <= 0;
                    });
                    break;
                case "contient":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Premiere_Suite_Communication.ToUpper().IndexOf(Critere_1) >= 0;


                    });
                    break;
                default:
                    break;
            }

            return Liste_Resultat;

        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des bénéficiaires possedant un code_nature {égal, superrieur, inférieur, superieur ou égal, inférieur ou égal, contient} au critère de recherche renseigné
        /// </summary>
        private List<Beneficiaires_Lorralor> Rechercher_Par_Code_Nature(string Operateur_Comparaison)
        {
            //Liste contenant les resultats...
            List<Beneficiaires_Lorralor> Liste_Resultat = new List<Beneficiaires_Lorralor>();

            string Critere_1 = "";
            string Critere_2 = "";

            if (Txt_Critere_1.Text != "")
                Critere_1 = Txt_Critere_1.Text.ToUpper();

            if (Txt_Critere_2.Text != "")
                Critere_2 = Txt_Critere_2.Text.ToUpper();

            int ret_Compar;
            switch (Operateur_Comparaison)
            {
                case "=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        // Same rules as Rechercher_Par_Name. Codes are compared as text, so ">"
                        // with "2" also keeps "10"? No: "10" sorts before "2", so ">" with "2"
                        // leaves out "10".
                        return d.Code_Nature.ToUpper() == Critere_1;
                    });
                    break;
                case ">":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Code_Nature.ToUpper().CompareTo(Critere_1);

                        return ret_Compar > 0;
                    });
                    break;
                case ">=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Code_Nature.ToUpper().CompareTo(Critere_1);

                        return ret_Compar >= 0;
                    });
                    break;
                case "<":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Code_Nature.ToUpper().CompareTo(Critere_1);

                        return ret_Compar < 0;
                    });
                    break;
                case "<=":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        ret_Compar = d.Code_Nature.ToUpper().CompareTo(Critere_1);

                        return ret_Compar <= 0;
                    });
                    break;
                case "contient":
                    Liste_Resultat = Lst_Beneficiaires.FindAll(d =>
                    {
                        return d.Code_Nature.ToUpper().IndexOf(Critere_1) >= 0;


                    });
                    break;
                default:
                    break;
            }

            return Liste_Resultat;

        }

        /// <summary>
        /// Méthode permettant de gérer l'affichage de l'ecran en fonction du critère selectionner...
        /// </summary>
        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            string critere = ((ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex]).Value;

            // Numeric fields get the list with the range, and text fields get the list with
            // "contient". Refilling the list always resets the comparison to "=".
            switch (critere)
            {
                case "no_cpte":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "nom":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "montant":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "deb_com_ordi":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "1ere_suite_com":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "cd_nature":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                default:
                    break;
            }
        }
    }
}
