/*
 * Provides a search dialog over the beneficiaries already loaded in the main Tools form. The user
 * picks a field and a comparison operator and types one or two values, and the matching entries
 * are listed in a read-only grid. The constructor finds the open Tools form and copies its
 * language, which every label, tooltip and message then uses through Msg. B_Chercher_Click reads
 * the list behind the main form's Dgv_Beneficiaires, passes the chosen operator to one
 * Rechercher_Par_* method, which filters that list with List.FindAll, and binds the result to
 * Dgv_Resultat_Recherche. The combo handlers keep the operator list and the second value box in
 * step with the chosen field, and B_Aller_Vers uses a result row's hidden No_Ligne to select the
 * same row in the main grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace Tools
{
    public partial class Search_Beneficiaires : Form
    {
        #region "Objets globaux"
        /// <summary>
        /// Main form that supplies the data and receives the navigation. The constructor replaces
        /// this default instance with the open form named "Tools" when there is one; otherwise this
        /// instance stays and Langue remains empty.
        /// </summary>
        Tools Frm_Tools = new Tools("","");
        /// <summary>
        /// Reference to the main form's beneficiary list, taken again on every search; every
        /// Rechercher_Par_* method filters this list and expects it to be set before it runs.
        /// </summary>
        List<Beneficiaires> Lst_Beneficiaires = new List<Beneficiaires>();
        /// <summary>
        /// Recreated on each search and used only to reach the main grid's data source.
        /// </summary>
        BindingSource Binding_S = new BindingSource();
        Message Msg = new Message();
        /// <summary>
        /// Language key passed to every Msg.GetMessage call. It is copied once in the constructor,
        /// so a later language change on the main form does not reach a dialog that is already
        /// open.
        /// </summary>
        string Langue = "";
        #endregion

        /// <summary>
        /// Builds the controls, then scans the open forms for one named "Tools"; if several match,
        /// the last one scanned wins. Centering comes last, after InitializeComponent has set the
        /// fixed client size.
        /// </summary>
        public Search_Beneficiaires()
        {
            InitializeComponent();
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "Tools")
                {
                    Frm_Tools = (Tools)f;
                    Langue = Frm_Tools.Langue;
                }
            }
            CenterToScreen();
        }

        /// <summary>
        /// Runs after the constructor, so Langue is already known when the captions and tooltips
        /// are localized.
        /// </summary>
        private void Search_Beneficiaires_Load(object sender, EventArgs e)
        {
            Initialiser_Control_Ecran();
            //
            // Pour générer les tooltip.
            //
            ToolTip t_Tooltip = new ToolTip();
            // Delays are in milliseconds: a tip appears after 1 s and stays 5 s, and moving to the
            // other button reshows its tip after 0.5 s. ShowAlways lets tips appear even when this
            // dialog is not the active window.
            t_Tooltip.AutoPopDelay = 5000;
            t_Tooltip.InitialDelay = 1000;
            t_Tooltip.ReshowDelay = 500;
            t_Tooltip.ShowAlways = true;
            // The search and go-to buttons carry only an image and no text, so these tooltips are
            // their only labels.
            t_Tooltip.SetToolTip(B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));
            t_Tooltip.SetToolTip(B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
        }

        /// <summary>
        /// Localizes the captions and fills both combos with ListItem objects. Text holds the
        /// translated label that is shown, and Value holds the fixed key the search code switches
        /// on, so only the Value strings must match the case labels.
        /// </summary>
        private void Initialiser_Control_Ecran()
        {
            this.Text = Msg.GetMessage(Langue, "BENEFICIAIRES");
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "BENEF_TROUVE");
            l_et.Text = Msg.GetMessage(Langue, "ET");
            // The combo shows each item through ListItem.ToString, which returns its Text. The
            // order here fixes index 0 as IBAN, the criterion selected at start.
            Cb_Criteres.Items.Add(new  System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "IBAN"), "no_iban"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "BIC"), "no_bic"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "NOM"), "nom"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "MONTANT"), "montant"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CATEGORIE"), "categorie"));
            Cb_Criteres.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "IDENTIFIANT"), "identifiant"));

            // This full set, with both contient and compris_entre, lasts only until Cb_Criteres is
            // selected below, whose handler replaces it.
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("=", "="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            // Selecting "=" fires Cb_Comparaison_SelectedIndexChanged, which hides the second
            // value box and the "et" label.
            Cb_Comparaison.SelectedIndex = 0;
            // Selected after the operators are added: its handler refills them for this criterion.
            Cb_Criteres.SelectedIndex = 0;

            //
            // Pour la grille de résultat.
            //
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            // These header colors show only because EnableHeadersVisualStyles was turned off just
            // above; with visual styles on, the system theme paints the headers. The settings in
            // this block replace the designer's cell styles at run time.
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Resultat_Recherche.BackgroundColor = Color.LightGray;
            Dgv_Resultat_Recherche.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Resultat_Recherche.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);

            // Affichage nombre de bénéficiaires.
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");
        }

        /// <summary>
        /// Operator list for the amount criterion: numeric comparisons and a range, with no
        /// substring test. Setting index 0 resets the operator to "=" and, through its handler,
        /// hides the second box.
        /// </summary>
        private void Remplir_Comparaison_Sans_Contient()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("=", "="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        /// <summary>
        /// Operator list for the text criteria: comparisons plus contient, with no range. Like its
        /// sibling, it resets the operator to "=", so a range chosen for the amount criterion is
        /// never carried over to a text field.
        /// </summary>
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("=", "="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new System.Web.UI.WebControls.ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            Cb_Comparaison.SelectedIndex = 0;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the second value box and its "et" label only for the range operator. The selected
        /// item is read by index, so this relies on an item being selected whenever the event
        /// fires.
        /// </summary>
        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem Item = new ListItem();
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
            
        private void Charger_En_Tete()
        {
            this.Dgv_Resultat_Recherche.Columns["CreditorAccount_Iban"].HeaderText = Msg.GetMessage(Langue, "IBAN");
            this.Dgv_Resultat_Recherche.Columns["Bic"].HeaderText = Msg.GetMessage(Langue, "BIC");
            this.Dgv_Resultat_Recherche.Columns["Name"].HeaderText = Msg.GetMessage(Langue, "NOM");
            this.Dgv_Resultat_Recherche.Columns["Adresse"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            this.Dgv_Resultat_Recherche.Columns["Code_Pays"].HeaderText = Msg.GetMessage(Langue, "CODE_PAYS");
            this.Dgv_Resultat_Recherche.Columns["Amount"].HeaderText = Msg.GetMessage(Langue, "MONTANT");
            this.Dgv_Resultat_Recherche.Columns["Categorie_Paiement"].HeaderText = Msg.GetMessage(Langue, "CATEGORIE");
            this.Dgv_Resultat_Recherche.Columns["EndToEndIdentification"].HeaderText = Msg.GetMessage(Langue, "IDENTIFIANT");
            // No_Ligne is hidden but still bound, so button2_Click can still read it from the
            // current row.
            this.Dgv_Resultat_Recherche.Columns["No_Ligne"].Visible = false;
            this.Dgv_Resultat_Recherche.Columns["No_Ligne_Donneur_Ordre"].Visible = false;
            this.Dgv_Resultat_Recherche.Columns["PaymentInformationIdentification_Donneurs_Ordres"].Visible = false;
        }

        /// <summary>
        /// Search pipeline: load the source list, read the field and operator keys, run the
        /// matching filter, then bind and count the result. If the field key matches no case, the
        /// result stays an empty list.
        /// </summary>
        private void B_Chercher_Click(object sender, EventArgs e)
        {
            // Préparer la liste à rechercher.
            Binding_S = new BindingSource();
            // The main grid's DataSource must be a BindingSource over a List<Beneficiaires>. The
            // cast on the next line needs the BindingSource, and the as-conversion yields null for
            // any other list type.
            Binding_S.DataSource = Frm_Tools.Dgv_Beneficiaires.DataSource;
            Lst_Beneficiaires = ((BindingSource)Binding_S.DataSource).DataSource as List<Beneficiaires>;

            ListItem ItemCritere = new ListItem();
            ListItem ItemComparaison = new ListItem();
            // Both combos are DropDownList and are set to index 0 at load, so a selection always
            // exists here.
            ItemCritere = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            ItemComparaison = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            List<Beneficiaires> Lst_Resultat = new List<Beneficiaires>();
            switch (ItemCritere.Value)
            {
                case "no_iban":
                    Lst_Resultat = Rechercher_Par_Iban(ItemComparaison.Value);
                    break;
                case "no_bic":
                    Lst_Resultat = Rechercher_Par_Bic(ItemComparaison.Value);
                    break;
                case "nom":
                    Lst_Resultat = Rechercher_Par_Name(ItemComparaison.Value);
                    break;
                case "adresse":
                    Lst_Resultat = Rechercher_Par_Adresse(ItemComparaison.Value);
                    break;
                case "montant":
                    Lst_Resultat = Rechercher_Par_Montant(ItemComparaison.Value);
                    break;
                case "categorie":
                    Lst_Resultat = Rechercher_Par_Categorie(ItemComparaison.Value);
                    break;
                case "identifiant":
                    Lst_Resultat = Rechercher_Par_Identifiant(ItemComparaison.Value);
                    break;
            }

            // Affichage du résultat.
            Dgv_Resultat_Recherche.DataSource = Lst_Resultat;
            // The count is taken from the grid's rows after binding and shown next to the
            // translated label.
            l_Val_Nbr_Beneficiaires.Text = Dgv_Resultat_Recherche.RowCount.ToString();
            // Headers are renamed only when rows exist, and the go-to button is enabled only then,
            // because button2_Click needs a current row.
            if (Lst_Resultat.Count > 0)
            {
                Charger_En_Tete();
                B_Aller_Vers.Enabled = true;
            }
            else
            {
                B_Aller_Vers.Enabled = false;
            }
        }

        /// <summary>
        /// Text filters share one pattern. The field and the typed values are both upper-cased, so
        /// matching ignores case, and CompareTo orders strings with the current culture's
        /// comparison. Txt_Critere_2 is used only for compris_entre. Each beneficiary's IBAN must
        /// be non-null for ToUpper to succeed.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Iban(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";
            if (Txt_Critere_1.Text != "") Critere_1 = Txt_Critere_1.Text.ToUpper();
            if (Txt_Critere_2.Text != "") Critere_2 = Txt_Critere_2.Text.ToUpper();
            switch (Operateur_Comparaison)
            {
                case "=":
                    // Example: typing "fr76 3000" matches only an IBAN equal to "FR76 3000" after
                    // upper-casing, spaces included; an empty box matches only empty IBANs.
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper() == Critere_1);
                    break;
                case ">":
                    // Ordering is lexical, not numeric: with the criterion "FR5", an IBAN starting
                    // "FR76" is greater because '7' sorts after '5', whatever the lengths.
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    // IndexOf returns 0 for an empty string, so an empty box makes contient return
                    // every beneficiary; "3000" returns each IBAN containing that sequence
                    // anywhere.
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
                case "compris_entre":
                    // Inclusive on both ends. Critere_2 is "" when its box is empty, and then only
                    // an empty IBAN can satisfy the upper bound.
                    Lst = Lst_Beneficiaires.FindAll(d => d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_1) >= 0 && d.CreditorAccount_Iban.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Same filtering as Rechercher_Par_Iban, applied to Bic; see that method for how each
        /// operator treats case, ordering and empty input.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Bic(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";
            if (Txt_Critere_1.Text != "") Critere_1 = Txt_Critere_1.Text.ToUpper();
            if (Txt_Critere_2.Text != "") Critere_2 = Txt_Critere_2.Text.ToUpper();
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
                case "compris_entre":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Bic.ToUpper().CompareTo(Critere_1) >= 0 && d.Bic.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Same filtering as Rechercher_Par_Iban, applied to Name; for example, contient with "an"
        /// finds every name containing "AN" in any case.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";
            if (Txt_Critere_1.Text != "") Critere_1 = Txt_Critere_1.Text.ToUpper();
            if (Txt_Critere_2.Text != "") Critere_2 = Txt_Critere_2.Text.ToUpper();
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
                case "compris_entre":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Name.ToUpper().CompareTo(Critere_1) >= 0 && d.Name.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Same filtering as Rechercher_Par_Iban, applied to Adresse.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Adresse(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";
            if (Txt_Critere_1.Text != "") Critere_1 = Txt_Critere_1.Text.ToUpper();
            if (Txt_Critere_2.Text != "") Critere_2 = Txt_Critere_2.Text.ToUpper();
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
                case "compris_entre":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Adresse.ToUpper().CompareTo(Critere_1) >= 0 && d.Adresse.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Numeric filter on Amount, offering the operators of the amount list but no contient. The
        /// typed text is parsed again inside each lambda, once for each beneficiary, instead of
        /// being kept from the check below.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Montant(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            // The boxes in use (the second one for a range only) are validated up front, so the
            // double.Parse calls inside the FindAll lambdas below cannot throw. An empty box is
            // written back into the screen as 0, and the user sees that value after the search.
            try
            {
                if (Txt_Critere_1.Text.Trim() == "")
                {
                    Txt_Critere_1.Text = "0";
                }
                if (Txt_Critere_2.Text.Trim() == "")
                {
                    Txt_Critere_2.Text = "0";
                }
                // Each dot becomes a comma before double.Parse, which uses the current culture;
                // under a culture whose decimal separator is the comma, "12.5" and "12,5" both
                // parse to 12.5.
                double Foo_1 = double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                {
                    double Foo_2 = double.Parse(Txt_Critere_2.Text.Replace(".", ","));
                }
            }
            catch
            {
                // On a parse failure the user sees the localized MSG_MT_KO text and gets an empty
                // list, which B_Chercher_Click shows as a count of 0 with the go-to button
                // disabled.
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst;
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    // Equality is exact on doubles: "100" and "100,00" parse to the same value and
                    // match an Amount of 100, while a stored 99.999 does not match "100".
                    Lst = Lst_Beneficiaires.FindAll(d => d.Amount == double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Amount > double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Amount >= double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Amount < double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Amount <= double.Parse(Txt_Critere_1.Text.Replace(".", ",")));
                    break;
                case "compris_entre":
                    // Inclusive range: with bounds 100 and 250, amounts of 100 and 250 are kept
                    // and 250.01 is not; if the first bound exceeds the second, nothing matches.
                    Lst = Lst_Beneficiaires.FindAll(d => d.Amount >= double.Parse(Txt_Critere_1.Text.Replace(".", ",")) && d.Amount <= double.Parse(Txt_Critere_2.Text.Replace(".", ",")));
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Same filtering as Rechercher_Par_Iban, applied to Categorie_Paiement.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Categorie(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";
            if (Txt_Critere_1.Text != "") Critere_1 = Txt_Critere_1.Text.ToUpper();
            if (Txt_Critere_2.Text != "") Critere_2 = Txt_Critere_2.Text.ToUpper();
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
                case "compris_entre":
                    Lst = Lst_Beneficiaires.FindAll(d => d.Categorie_Paiement.ToUpper().CompareTo(Critere_1) >= 0 && d.Categorie_Paiement.ToUpper().CompareTo(Critere_2) <= 0);
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Same text filtering as Rechercher_Par_Iban, applied to EndToEndIdentification, with no
        /// compris_entre case; an operator key not listed leaves the result empty.
        /// </summary>
        private List<Beneficiaires> Rechercher_Par_Identifiant(string Operateur_Comparaison)
        {
            List<Beneficiaires> Lst = new List<Beneficiaires>();
            string Critere_1 = "";
            string Critere_2 = "";
            if (Txt_Critere_1.Text != "") Critere_1 = Txt_Critere_1.Text.ToUpper();
            if (Txt_Critere_2.Text != "") Critere_2 = Txt_Critere_2.Text.ToUpper();
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper() == Critere_1);
                    break;
                case ">":
                    Lst = Lst_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) > 0);
                    break;
                case ">=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) >= 0);
                    break;
                case "<":
                    Lst = Lst_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) < 0);
                    break;
                case "<=":
                    Lst = Lst_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().CompareTo(Critere_1) <= 0);
                    break;
                case "contient":
                    Lst = Lst_Beneficiaires.FindAll(d => d.EndToEndIdentification.ToUpper().IndexOf(Critere_1) >= 0);
                    break;
            }
            return Lst;
        }

        /// <summary>
        /// Cancelling every edit attempt keeps the result cells unchanged; row deletion is already
        /// turned off in the designer.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Selects the whole row of the clicked cell, so the entry that button2_Click will use is
        /// highlighted. The null check covers a grid with no current row.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Dgv_Resultat_Recherche.CurrentRow != null)
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }

        /// <summary>
        /// Maps the chosen result back to the main form. No_Ligne is parsed as an int and used
        /// directly as a row index in Dgv_Beneficiaires, so it must equal that row's position
        /// there. Example: a No_Ligne of 42 scrolls row 42 to the top of the main grid, makes its
        /// first cell current and selects it before this dialog closes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Se placer sur le bénéficiaires dans la grille de l'IHM.
            int No_Ligne = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());
            Frm_Tools.Dgv_Beneficiaires.FirstDisplayedScrollingRowIndex = No_Ligne;
            Frm_Tools.Dgv_Beneficiaires.CurrentCell = Frm_Tools.Dgv_Beneficiaires.Rows[No_Ligne].Cells[0];
            Frm_Tools.Dgv_Beneficiaires.Rows[No_Ligne].Selected = true;
            // Repaints the main grid so the new scroll position and selection show at once, before
            // this dialog goes away.
            Frm_Tools.Dgv_Beneficiaires.Refresh();
            this.Close();
        }

        /// <summary>
        /// Closes the dialog without touching the main grid.
        /// </summary>
        private void B_Quitter_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void g_Res_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Swaps the operator list to match the chosen field: montant gets the numeric set with a
        /// range, and every text field gets the set with contient. Refilling also resets the
        /// operator to "=", so changing the field always hides the second box.
        /// </summary>
        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem ItemCritere = new ListItem();
            ItemCritere = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            switch (ItemCritere.Value)
            {
                case "no_iban":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "no_bic":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "nom":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "adresse":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                // Only the amount criterion offers compris_entre; choosing it after Montant shows
                // Txt_Critere_2 for the upper bound.
                case "montant":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "categorie":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "identifiant":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
            }
        }
    }
}
