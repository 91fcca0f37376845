/*
 * Searches the beneficiaries of every ordering party loaded in the main Tools window, and lets the
 * user jump back to one of them there. The constructor finds the open form named Tools. On Load,
 * the language is read from that form, the controls are labelled through Message, and all
 * beneficiaries are read once into a list that every later search filters. B_Chercher_Click picks
 * one Rechercher_Par_ method by the chosen field, and that method filters the list with the chosen
 * operator and the text boxes before the result is bound to the grid. B_Aller_Vers_Click uses
 * hidden row-index columns of the selected result to select matching rows in the main window's two
 * grids, then closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace Tools
{
    public partial class Search_All_Beneficiaires : Form
    {
        /// <summary>
        /// Placeholder reference to the main window. The constructor replaces it with the open form
        /// named Tools, and every later read of the language, the XML document and the grids goes
        /// through it.
        /// </summary>
        private Tools Frm_Tools = new Tools("", "");

        /// <summary>
        /// Snapshot of all beneficiaries, filled once on Load. Searches filter this list, so
        /// changes made in the main window after this form opens are not seen until it is reopened.
        /// </summary>
        private List<Beneficiaires> Lst_Tous_Les_Beneficiaires = new List<Beneficiaires>();

        /// <summary>
        /// Rebuilt by Chercher_Toutes_Donnees so it wraps the main window's ordering-party grid
        /// source.
        /// </summary>
        private BindingSource Binding_S = new BindingSource();

        /// <summary>
        /// Language code copied from the main window on Load; every Msg.GetMessage call passes it
        /// to pick the label text.
        /// </summary>
        private string Langue = "";

        private Message Msg = new Message();

        // Constructeur
        public Search_All_Beneficiaires()
        {
            // Controls must exist before the loop below and before CenterToParent.
            InitializeComponent();

            // Scans the application's open forms for the one named Tools. If none is found,
            // Frm_Tools keeps the placeholder built in its field initializer.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "Tools")
                {
                    Frm_Tools = new Tools("", "");
                    // The cast keeps a reference to the live main window, so grid changes made
                    // later through Frm_Tools show up in that window.
                    Frm_Tools = (Tools)frm;
                }
            }

            CenterToParent();
        }

        // Chargement réussi de la fenêtre
        private void Search_All_Beneficiaires_Load(object sender, EventArgs e)
        {
            // Read first, because Initialiser_Control_Ecran and the tooltips below look up their
            // text with this language.
            Langue = Frm_Tools.Langue;
            Initialiser_Control_Ecran();
            // Loaded after the controls are set up; a search run before Load finishes would filter
            // an empty list.
            Lst_Tous_Les_Beneficiaires = Chercher_Toutes_Donnees();

            // Définition des info bulles associées aux boutons
            ToolTip t = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true
            };

            // Tooltip texts come from Message in the current language, like every other label on
            // this form.
            t.SetToolTip(B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));
            t.SetToolTip(B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
        }

        // Initialisation des contrôles de l'écran
        private void Initialiser_Control_Ecran()
        {
            // The designer's French captions are overwritten here with text for the current
            // language.
            Text = Msg.GetMessage(Langue, "BENEFICIAIRES");
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "BENEF_TROUVE");
            l_et.Text = Msg.GetMessage(Langue, "ET");

            // Initialiser Combobox critères
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "IBAN"), "no_iban"));
            // Each item's Value is the key that B_Chercher_Click and
            // Cb_Criteres_SelectedIndexChanged switch on; its Text is only for display.
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "BIC"), "no_bic"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NOM"), "nom"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "MONTANT"), "montant"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "CATEGORIE"), "categorie"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "IDENTIFIANT"), "identifiant"));

            // Initialiser Combobox comparaison
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            // The operator Value strings are the exact case labels used by every Rechercher_Par_
            // method.
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));            
            // Selecting index 0 ("=") raises Cb_Comparaison_SelectedIndexChanged, which hides the
            // second criterion box and the "et" label.
            Cb_Comparaison.SelectedIndex = 0;
            // Selected after the operators are added: its handler refills them for this criterion.
            Cb_Criteres.SelectedIndex = 0;

            // Modification de l'apparence du datagrid Résultats Recherche
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            // Turning off EnableHeadersVisualStyles just above is what lets this header colour
            // take effect.
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Resultat_Recherche.BackgroundColor = Color.LightGray;
            Dgv_Resultat_Recherche.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Resultat_Recherche.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            // Initialiser les libellés
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");
        }

        // Remplir Combobox Comparaison sans la comparaison contient
        private void Remplir_Comparaison_Sans_Contient()
        {
            // Operator list for the amount field: it includes the range operator but not
            // "contient". Resetting to index 0 brings back "=" and raises the change handler,
            // which hides the second box.
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));            
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        // Remplir Combobox Comparaison sans la comparaison compris entre
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            // Operator list for the text fields: it includes "contient" but not the range
            // operator, so the second box stays hidden for these fields.
            Cb_Comparaison.Items.Clear();            
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        // Récupèrer tous les bénéficiaires des donneurs d'ordres du datagrid
        private List<Beneficiaires> Chercher_Toutes_Donnees()
        {            
            // The main grid's DataSource is expected to be a BindingSource whose own DataSource is
            // a List<Donneurs_Ordres>. It is wrapped again here, and the next line unwraps both
            // levels.
            Binding_S = new BindingSource
            {
                DataSource = Frm_Tools.Dgv_Donneurs_Odres.DataSource
            };

            List<Donneurs_Ordres> Res = new List<Donneurs_Ordres>();
            // The "as" cast yields null if the inner source is not a List<Donneurs_Ordres>, so
            // Res.Count below relies on that shape.
            Res = ((BindingSource)Binding_S.DataSource).DataSource as List<Donneurs_Ordres>;

            int i = 0;
            int n = Res.Count;
            Divers Obj = new Divers();
            List < Beneficiaires> Ret = new List<Beneficiaires>();

            for (i = 0; i < n; i++)
            {
                List<Beneficiaires> Res2 = new List<Beneficiaires>();
                // Reads from the main window's XML document and namespace the beneficiaries of the
                // ordering party at index i. Its PaymentInformationIdentification and position i
                // are passed to the reader.
                Res2 = Obj.Lire_Beneficiaires_Nouvelle_Version(Res[i].PaymentInformationIdentification, Frm_Tools.Xd_Fichier_Xml, Frm_Tools.NameSp, i);                
                // Results are concatenated in ordering-party order. For example, parties with 2
                // and 3 beneficiaries give a list of 5: the first party's 2, then the second
                // party's 3.
                Ret.AddRange(Res2);
            }

            return Ret;
        }

        // Changement de selection de Combobox Comparaison
        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem item = new ListItem();
            // The selected item's Value, not its displayed text, decides whether the range
            // operator is chosen.
            item = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];

            // Only the range operator uses a second bound, so the second box and the "et" label
            // are shown only then.
            if (item.Value == "compris_entre")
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

        // Charger le nouvel en tête du datagridview Résultats Recherche
        private void Charger_En_Tete()
        {
            // Column names are the Beneficiaires property names generated when the list is bound.
            // The header texts are fixed and do not follow Langue.
            Dgv_Resultat_Recherche.Columns["CreditorAccount_Iban"].HeaderText = "Iban";
            Dgv_Resultat_Recherche.Columns["Bic"].HeaderText = "Bic";
            Dgv_Resultat_Recherche.Columns["Name"].HeaderText = "Nom";
            Dgv_Resultat_Recherche.Columns["Adresse"].HeaderText = "Adresse";
            Dgv_Resultat_Recherche.Columns["Code_Pays"].HeaderText = "Code Pays";
            Dgv_Resultat_Recherche.Columns["Amount"].HeaderText = "Montant";
            Dgv_Resultat_Recherche.Columns["Categorie_Paiement"].HeaderText = "Catégorie";
            Dgv_Resultat_Recherche.Columns["EndToEndIdentification"].HeaderText = "Identifiant";

            // These columns stay in the grid but are hidden; B_Aller_Vers_Click reads No_Ligne and
            // No_Ligne_Donneur_Ordre from the current row.
            Dgv_Resultat_Recherche.Columns["No_Ligne"].Visible = false;
            Dgv_Resultat_Recherche.Columns["No_Ligne_Donneur_Ordre"].Visible = false;
            Dgv_Resultat_Recherche.Columns["PaymentInformationIdentification_Donneurs_Ordres"].Visible = false;            
        }

        // Lancement de la recherche
        private void B_Chercher_Click(object sender, EventArgs e)
        {
            // Récupération des infos coté interface utilisateur           
            ListItem item_Critere = new ListItem();
            ListItem item_Comparaison = new ListItem();

            // Récupération des infos coté système
            item_Critere = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            // Both combo boxes are DropDownList and get index 0 on Load, so SelectedIndex is valid
            // here.
            item_Comparaison = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            List<Beneficiaires> Lst_Beneficiaires_Trouves = new List<Beneficiaires>();

            // A criterion Value with no matching case leaves the list empty, so the grid shows no
            // rows.
            switch (item_Critere.Value)
            {
                // Iban
                case "no_iban":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Iban(item_Comparaison.Value);
                    break;

                // Bic
                case "no_bic":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Bic(item_Comparaison.Value);
                    break;

                // Nom
                case "nom":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Name(item_Comparaison.Value);
                    break;

                // Adresse
                case "adresse":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Adresse(item_Comparaison.Value);
                    break;

                // Montant
                case "montant":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Montant(item_Comparaison.Value);
                    break;

                // Catégorie paiement
                case "categorie":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Categorie(item_Comparaison.Value);
                    break;

                // Identifiant
                case "identifiant":
                    Lst_Beneficiaires_Trouves = Rechercher_Par_Identifiant(item_Comparaison.Value);
                    break;
            }

            // The grid is bound straight to the filtered list, replacing any earlier result.
            Dgv_Resultat_Recherche.DataSource = Lst_Beneficiaires_Trouves;
            l_Val_Nbr_Beneficiaires.Text = Dgv_Resultat_Recherche.RowCount.ToString();

            // Headers are renamed only when rows exist. With zero results the jump button is
            // disabled, so it never reads a missing current row.
            if (Lst_Beneficiaires_Trouves.Count > 0)
            {
                Charger_En_Tete();               
                B_Aller_Vers.Enabled = true;
            }
            else
            {
                B_Aller_Vers.Enabled = false;
            }
        }

        // Rechercher Par Iban
        private List<Beneficiaires> Rechercher_Par_Iban(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";

            // Both sides of every comparison are upper-cased, which makes the search
            // case-insensitive. For example, "fr76" matches an IBAN stored as "FR76…".
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }

            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    // Exact match on the whole upper-cased value. An empty first box matches only
                    // beneficiaries whose IBAN is empty.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper() == Critere_1);
                    break;

                case ">":
                    // String.CompareTo orders by the current culture. A longer value with the same
                    // prefix sorts after it, so "FR7612" > "FR76" is true.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // IndexOf returns 0 for an empty search string, so "contient" with an empty
                    // first box returns every beneficiary.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    // Both bounds are inclusive. For example, between "FR10" and "FR20" keeps
                    // "FR15" and "FR20" but not "FR2000", which sorts after "FR20".
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) >= 0 &&
                                                          d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }

            return Lst;
        }

        // Rechercher Par Bic
        private List<Beneficiaires> Rechercher_Par_Bic(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";

            // Same upper-casing and operator handling as the IBAN search, applied to the Bic
            // field.
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }

            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    // Exact, case-insensitive match. For example, "bnpafrpp" finds a beneficiary
                    // stored as "BNPAFRPP".
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // Substring test on the upper-cased BIC; an empty first box keeps every
                    // beneficiary.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) >= 0 &&
                                                          d.Bic.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
            }

            return Lst;
        }

        // Rechercher Par Name
        private List<Beneficiaires> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";

            // Upper-cased like the IBAN search, so name comparisons ignore case.
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }

            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper() == Critere_1);
                    break;

                case ">":
                    // Ordering follows the current culture. "MARTIN" > "MAR" is true because it
                    // extends that prefix.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // "contient" on a name finds partial matches. For example, "ART" finds
                    // "MARTIN" and "BARTHE".
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    // Inclusive range. Between "A" and "C", "BERNARD" is kept, but "CLAIRE" is
                    // left out because "CLAIRE" sorts after "C".
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) >= 0 &&
                                                          d.Name.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }

            return Lst;
        }

        // Rechercher Par Adresse
        private List<Beneficiaires> Rechercher_Par_Adresse(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";

            // The Adresse operators mirror the name search: case-insensitive, culture ordering,
            // inclusive range.
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }

            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // An empty first box makes IndexOf return 0, so every address matches.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) >= 0 &&
                                                          d.Adresse.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }

            return Lst;
        }

        // Rechercher Par Montant
        private List<Beneficiaires> Rechercher_Par_Montant(string Operateur_Comparaison)
        {
            // Returned unchanged, and therefore empty, when either amount fails to parse.
            List<Beneficiaires> Lst = new List<Beneficiaires>();

            try
            {
                // A blank box is written back as "0" in the text box itself, so the user sees the
                // value that was used. For example, "<" with a blank box keeps amounts below 0.
                if (Txt_Critere_1.Text.Trim() == "")
                {
                    Txt_Critere_1.Text = "0";
                }

                if (Txt_Critere_2.Text.Trim() == "")
                {
                    Txt_Critere_2.Text = "0";
                }

                // These parses only validate the input. A failure shows MSG_MT_KO and returns an
                // empty list. The second field is checked only for a range; hidden, it keeps any
                // text it had. The dot is turned into a comma before parsing with the current
                // culture, so "12.50" is read as "12,50".
                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));
            }
            catch
            {
                // Shown once, and then the search ends with an empty list; the grid is still
                // rebound to it by the caller.
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst;
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    // Each lambda parses the text again for every beneficiary. The validation
                    // above ensures that parse succeeds. "=" is exact double equality.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Amount == double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;

                case ">":
                    // For example, with "100.5" the text becomes "100,5" and keeps amounts
                    // strictly greater than 100.5.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Amount > double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Amount >= double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Amount < double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Amount <= double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;

                case "compris_entre":
                    // Both bounds are inclusive. From 10 to 20 keeps 10, 15 and 20. If the first
                    // bound is larger than the second, nothing is kept.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Amount >= double.Parse(Txt_Critere_1.Text.Replace(".", ",")) &&
                                                          d.Amount <= double.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    break;
            }

            return Lst;
        }

        // Rechercher Par Categorie
        private List<Beneficiaires> Rechercher_Par_Categorie(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";

            // Upper-cased like the other text searches, so category codes compare without regard
            // to case.
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }

            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            switch (Operateur_Comparaison)
            {
                case "=":
                    // Exact match on the whole upper-cased category; an empty first box matches
                    // only empty categories.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // Substring test; with an empty first box every category matches.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().IndexOf(Critere_1) >= 0);
                    break;

                case "compris_entre":
                    // Inclusive on both ends, using the current culture's string ordering.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) >= 0 &&
                                                          d.Categorie_Paiement.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }

            return Lst;
        }

        // Rechercher Par Identifiant
        private List<Beneficiaires> Rechercher_Par_Identifiant(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";

            // Upper-cased like the other text searches; the second box is read but only the
            // operators below are handled.
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }

            if (Txt_Critere_2.Text != "")
            {
                Critere_2 = Txt_Critere_2.Text.ToUpper();
            }

            // No range case exists here. For the identifier field,
            // Cb_Criteres_SelectedIndexChanged loads the operator list without the range operator.
            switch (Operateur_Comparaison)
            {
                case "=":
                    // Exact, case-insensitive match on the end-to-end identifier.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper() == Critere_1);
                    break;

                case ">":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) > 0);
                    break;

                case ">=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) >= 0);
                    break;

                case "<":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) < 0);
                    break;

                case "<=":
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) <= 0);
                    break;

                case "contient":
                    // Substring test; with an empty first box every identifier matches.
                    Lst = Lst_Tous_Les_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().IndexOf(Critere_1) >= 0);
                    break;               
            }

            return Lst;
        }

        // Verrouillage de l'édition dans le datagrid des rsultats recherche
        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancelling every edit makes the result grid read-only. Row order can still be
            // changed by the user.
            e.Cancel = true;
        }

        // Un click sur une cellulle
        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Permettre à la ligne cliquée d'être sélectionnée
            if (Dgv_Resultat_Recherche.CurrentRow != null)
            {
                // Marks the clicked row as selected so the highlight matches CurrentRow, which is
                // the row B_Aller_Vers_Click uses.
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
            }
        }

        // Bououton Quitter
        private void B_Quitter_Click(object sender, EventArgs e)
        {
            // Closes only this search window; the main window is left as it was.
            Close();
        }

        // Se positionner sur le donneur d'ordre et le bénéficiaire sélectionnés
        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {
            // Se positionner sur le donneur d'ordre sélectionné dans le fenêtre principale
            int Row_Index_Donneur_Ordre = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne_Donneur_Ordre"].Value.ToString());

            // The value from the hidden column is used as a row position in the main window's
            // ordering-party grid. Scrolling first brings that row into view.
            Frm_Tools.Dgv_Donneurs_Odres.FirstDisplayedScrollingRowIndex = Row_Index_Donneur_Ordre;
            // Setting CurrentCell to the first column makes this row the current one in the main
            // grid.
            Frm_Tools.Dgv_Donneurs_Odres.CurrentCell = Frm_Tools.Dgv_Donneurs_Odres.Rows[Row_Index_Donneur_Ordre].Cells[0];

            // Sélectionner la ligne du donneur d'ordre
            Frm_Tools.Dgv_Donneurs_Odres.Rows[Row_Index_Donneur_Ordre].Selected = true;
            // Redraws the main grid so the new selection shows while this dialog is still open.
            Frm_Tools.Dgv_Donneurs_Odres.Refresh();

            // Se positionner sur le bénéficiaire sélectionné
            int Row_Index_Beneficiaire = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());

            // Same steps for the beneficiary, using the hidden No_Ligne value as a row position in
            // the main window's beneficiary grid. This runs after the ordering party has been
            // positioned.
            Frm_Tools.Dgv_Beneficiaires.FirstDisplayedScrollingRowIndex = Row_Index_Beneficiaire;
            Frm_Tools.Dgv_Beneficiaires.CurrentCell = Frm_Tools.Dgv_Beneficiaires.Rows[Row_Index_Beneficiaire].Cells[0];

            // Sélectionner la ligne du bénéficiaire
            Frm_Tools.Dgv_Beneficiaires.Rows[Row_Index_Beneficiaire].Selected = true;
            Frm_Tools.Dgv_Beneficiaires.Refresh();

            // The dialog closes after positioning, leaving the user on the selected rows in the
            // main window.
            Close();
        }

        // Changement de sélection du Combobox Critères
        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem item = new ListItem();
            // The criterion's Value decides which operator list is loaded; each refill resets the
            // operator to "=".
            item = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];

            switch (item.Value)
            {
                // Iban
                case "no_iban":
                    // Text fields get the list with "contient" and without the range operator.
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;

                // Bic
                case "no_bic":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;

                // Nom
                case "nom":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;

                // Adresse
                case "adresse":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;

                // Montant
                case "montant":
                    // The amount is the only field given the range operator and denied "contient",
                    // which matches the cases Rechercher_Par_Montant handles.
                    Remplir_Comparaison_Sans_Contient();
                    break;

                // Catégorie paiement
                case "categorie":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;

                // Identifiant
                case "identifiant":
                    // Matches Rechercher_Par_Identifiant, which has no range case.
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
            }
        }
    }
}
