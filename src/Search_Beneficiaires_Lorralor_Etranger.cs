/*
 * Searches the beneficiary rows already loaded in the open Frm_Lorralor_Etranger grid by one field
 * and one comparison, then moves that grid to a chosen match. The constructor finds the main form
 * and copies its language. On load, Msg supplies the captions and the field combo is filled;
 * choosing a field fills the operator combo, and choosing an operator shows or hides the second
 * bound. Each search click reads the main grid's bound list again, passes the operator Value to
 * one Rechercher_Par_ method that filters with List.FindAll, and binds the returned list to the
 * result grid. The go-to button reads the hidden No_Ligne value of the current result row and uses
 * it as a row index in the main grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Drawing;


namespace Tools
{
    public partial class Search_Beneficiaires_Lorralor_Etranger : Form
    {
        
        /// <summary>
        /// Replaced in the constructor by the open main form when one is found. Otherwise the
        /// instance built here stays in use, and both the search and the go-to button work against
        /// its Dgv_Beneficiaires.
        /// </summary>
        private Frm_Lorralor_Etranger Frm_Lorralor = new Frm_Lorralor_Etranger("", "");
        /// <summary>
        /// Refilled from the main grid's data on every search. The Rechercher_Par_ methods only
        /// read it: FindAll builds a new list and leaves this one as it is.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Lst_Beneficiaires = new List<Beneficiaires_Lorralor_Etranger>();
        /// <summary>
        /// Rebuilt on each search only to reach the main grid's data source; it is never bound to a
        /// control in this class.
        /// </summary>
        private BindingSource Binding_S = new BindingSource();
        /// <summary>
        /// Every caption and message here comes from GetMessage, called with the language code and
        /// a key such as "RECHERCHER".
        /// </summary>
        private Message Msg = new Message();
        /// <summary>
        /// Copied from the main form in the constructor and passed to every GetMessage call. It
        /// stays empty when no form of that name is open.
        /// </summary>
        private string Langue = "";

        public Search_Beneficiaires_Lorralor_Etranger()
        {
            InitializeComponent();
            // Scans every open form by its Name. If several share the name, each match overwrites
            // the last, so the one found last in the collection is used.
            foreach (Form F in Application.OpenForms)
            {
                if (F.Name == "Frm_Lorralor_Etranger")
                {
                    // The cast throws InvalidCastException if a form of another type carries this
                    // name.
                    Frm_Lorralor = (Frm_Lorralor_Etranger)F;
                    Langue = Frm_Lorralor.Langue;
                }
            }
            CenterToScreen();
        }

        /// <summary>
        /// Runs when the form first loads. Captions and combo contents are set first, then tooltips
        /// are added to the two buttons, which show only an image and no text.
        /// </summary>
        private void Search_Beneficiaires_Lorralor_Etranger_Load(object sender, EventArgs e)
        {
            Initialiser_Control_Ecran();
            ToolTip ToolTip = new ToolTip();
            // Delays are in milliseconds. A tip appears after 1 s, stays for 5 s, and takes 0.5 s
            // to reappear when the pointer moves from one button to the other. ShowAlways keeps
            // tips working while the form is inactive.
            ToolTip.AutoPopDelay = 5000;
            ToolTip.InitialDelay = 1000;
            ToolTip.ReshowDelay = 500;
            ToolTip.ShowAlways = true;
            
            ToolTip.SetToolTip(B_Chercher, Msg.GetMessage(Langue, "RECHERCHER"));
            ToolTip.SetToolTip(B_Aller_Vers, Msg.GetMessage(Langue, "ALLER_VERS"));
        }


        /// <summary>
        /// Translates the captions, then fills Cb_Criteres with one ListItem per searchable field.
        /// The combo shows each item's Text, while the code switches on its Value, so every Value
        /// string must match a case label in Cb_Criteres_SelectedIndexChanged and in
        /// B_Chercher_Click.
        /// </summary>
        private void Initialiser_Control_Ecran()
        {
            this.Text = Msg.GetMessage(Langue, "BENEFICIAIRES");
            Gb_Criteres_Recherche.Text = Msg.GetMessage(Langue, "CRITERE_RECHERCHE");
            Gb_Resultat.Text = Msg.GetMessage(Langue, "BENEF_TROUVE");
            l_et.Text = Msg.GetMessage(Langue, "ET");
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "DT_EXEC_DEMANDEE"), "DT_EXEC_DEMANDEE"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NO_COMPTE_DEBITER"), "NO_COMPTE_DEBITER"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "ID_BQE_BENEF"), "ID_BQE_BENEF"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NO_CPTE_BENEF"), "NO_CPTE_BENEF"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "NOM"), "NOM"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "MONTANT"), "MONTANT"));
            Cb_Criteres.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMMUNICATION"), "COMMUNICATION"));
            // Setting index 0 raises SelectedIndexChanged, which fills Cb_Comparaison for the date
            // field. The operator reset there raises its own event and hides the second bound, so
            // the form opens ready for a date search with "=".
            Cb_Criteres.SelectedIndex = 0;
            //Dgv_Resultat_Recherche
            Dgv_Resultat_Recherche.EnableHeadersVisualStyles = false;
            // These header colours take effect only because header visual styles were switched off
            // on the line above; with them on, the system theme draws the headers.
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(93, 123, 157);
            Dgv_Resultat_Recherche.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Dgv_Resultat_Recherche.BackgroundColor = Color.LightGray;
            Dgv_Resultat_Recherche.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // Overrides the system highlight colours set in the designer: selected cells get a
            // pale yellow background and blue text.
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionBackColor = Color.FromArgb(252, 253, 223);
            Dgv_Resultat_Recherche.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            Dgv_Resultat_Recherche.DefaultCellStyle.SelectionForeColor = Color.FromArgb(36, 97, 191);
            Dgv_Resultat_Recherche.DefaultCellStyle.ForeColor = Color.FromArgb(51, 51, 51);
            l_Nbr_Beneficiaires.Text = Msg.GetMessage(Langue, "NBR_BENEF");


        }

        /// <summary>
        /// Operator list for the fields whose input is parsed (date, debit account, amount): the
        /// five comparisons plus a range entry. Only the Value strings are tested later, so the
        /// range entry's Text can be translated while its Value "compris_entre" stays fixed.
        /// </summary>
        private void Remplir_Comparaison_Sans_Contient()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "COMPRIS_ENTRE"), "compris_entre"));
            // Resetting to the first entry raises SelectedIndexChanged, so after each change of
            // field the operator is "=" and the second bound is hidden.
            Cb_Comparaison.SelectedIndex = 0;
        }
        /// <summary>
        /// Operator list for the text fields: the same five comparisons plus "contient", a
        /// substring test. There is no range entry, and the text searches read only Txt_Critere_1.
        /// </summary>
        private void Remplir_Comparaison_Sans_Compris_Entre()
        {
            Cb_Comparaison.Items.Clear();
            Cb_Comparaison.Items.Add(new ListItem("=", "="));
            Cb_Comparaison.Items.Add(new ListItem(">", ">"));
            Cb_Comparaison.Items.Add(new ListItem("<", "<"));
            Cb_Comparaison.Items.Add(new ListItem(">=", ">="));
            Cb_Comparaison.Items.Add(new ListItem("<=", "<="));
            Cb_Comparaison.Items.Add(new ListItem(Msg.GetMessage(Langue, "CONTIENT"), "contient"));
            // Same reset as in the range variant: "=" is selected and the second bound is hidden.
            Cb_Comparaison.SelectedIndex = 0;

        }
        /// <summary>
        /// Called on every change of operator, including the reset to index 0 in each fill routine.
        /// It shows the second box and its "et" label only for the range operator.
        /// </summary>
        private void Cb_Comparaison_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem Li = new ListItem();
            Li = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            

            // Hiding the second box does not clear it. The date, account and amount searches parse
            // Txt_Critere_2 only for a range.
            if (Li.Value == "compris_entre")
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
        /// Cancelling each edit as it begins keeps every result cell read-only, while clicks and
        /// row selection still work.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Clicking any cell selects its whole row, which highlights the row the go-to button will
        /// use. The null check skips clicks that leave no current row.
        /// </summary>
        private void Dgv_Resultat_Recherche_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Dgv_Resultat_Recherche.CurrentRow != null)
                Dgv_Resultat_Recherche.CurrentRow.Selected = true;
        }


        /// <summary>
        /// Moves the main grid to the beneficiary of the current result row, then closes this form.
        /// No_Ligne is used as a row index of Dgv_Beneficiaires, so it must lie between 0 and that
        /// grid's row count minus one. For example, a value of 12 makes row 12 the first displayed
        /// row, puts the current cell in its first column and selects the row. The button is
        /// enabled only after a search that returned rows.
        /// </summary>
        private void B_Aller_Vers_Click(object sender, EventArgs e)
        {
            int No_Ligne = int.Parse(Dgv_Resultat_Recherche.CurrentRow.Cells["No_Ligne"].Value.ToString());
            Frm_Lorralor.Dgv_Beneficiaires.FirstDisplayedScrollingRowIndex = No_Ligne;
            Frm_Lorralor.Dgv_Beneficiaires.CurrentCell = Frm_Lorralor.Dgv_Beneficiaires.Rows[No_Ligne].Cells[0];
            Frm_Lorralor.Dgv_Beneficiaires.Rows[No_Ligne].Selected = true;
            // Repaints the main grid at once, so the new selection is visible when this form
            // closes.
            Frm_Lorralor.Dgv_Beneficiaires.Refresh();
            this.Close();
        }

        private void B_Quitter_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hides the bookkeeping and secondary columns of the generated result columns, then gives
        /// the shown ones translated headers and display formats. B_Chercher_Click calls it only
        /// after binding a non-empty result.
        /// </summary>
        private void Charger_En_Tete()
        {
            // Column names must match the property names of Beneficiaires_Lorralor_Etranger, since the
            // grid generates its columns from the bound list. Renaming a property breaks this
            // method at run time.
            Dgv_Resultat_Recherche.Columns["Id_Donneur_Ordres"].Visible = false;
            Dgv_Resultat_Recherche.Columns["No_Sequence"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Id_Donneur_Ordres"].Visible = false;
            // No_Ligne is hidden but kept in the grid, because B_Aller_Vers_Click reads it by name
            // from the current row.
            Dgv_Resultat_Recherche.Columns["No_Ligne"].Visible = false;
            Dgv_Resultat_Recherche.Columns["No_Ligne_Donneur_Ordre"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Adresse_Beneficaire_Type06"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Adresse_Beneficaire_Type07"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Localite_Pays_Type07"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Reference_Type01"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Iso_Monnaie_Type01"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Montant_A_Payer_Type01"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Iso_Devise_Compte_A_Debiter_Type01"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Indication_Date_Execution_Type01"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Indicateur_Identification_Banque_Type04"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Indication_Compte_Beneficiaire_Type06"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Suite_Communication_Type10"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Mode_Paiement_Type10"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Frais_Type10"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Devise_Compte_Type10"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Num_Compte_Donneur_Ordres_Frais_Type10"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Pays_Beneficiaire_Type10"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Rubrique_Balance_Type11"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Montant_Type11"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Justification_Type11"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Montant_Type11"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Accord_Bilateraux_Type11"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Code_Pays_Type06"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Type_04_Existe"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Type_06_Existe"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Type_07_Existe"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Type_10_Existe"].Visible = false;
            Dgv_Resultat_Recherche.Columns["Type_11_Existe"].Visible = false;

            Dgv_Resultat_Recherche.Columns["Date_Execution_Type01"].HeaderText = Msg.GetMessage(Langue, "DT_EXEC_DEMANDEE");
            // The "/" in this custom format is the culture's date separator, so the separator
            // shown follows the machine's settings.
            Dgv_Resultat_Recherche.Columns["Date_Execution_Type01"].DefaultCellStyle.Format = "dd/MM/yyyy";
            Dgv_Resultat_Recherche.Columns["Num_Compte_A_Debiter_Type01"].HeaderText = Msg.GetMessage(Langue, "NO_COMPTE_DEBITER");
            // The custom numeric format fills digits from the right and inserts the dashes:
            // 123456789012 displays as 123-4567890-12, and 42 displays as 000-0000000-42.
            Dgv_Resultat_Recherche.Columns["Num_Compte_A_Debiter_Type01"].DefaultCellStyle.Format = "000-0000000-00";
            Dgv_Resultat_Recherche.Columns["Identification_Banque_Type04"].HeaderText = Msg.GetMessage(Langue, "ID_BQE_BENEF");
            Dgv_Resultat_Recherche.Columns["Num_Compte_Beneficiaire_Type06"].HeaderText = Msg.GetMessage(Langue, "NO_CPTE_BENEF");
            Dgv_Resultat_Recherche.Columns["Nom_Beneficaire_Type06"].HeaderText = Msg.GetMessage(Langue, "NOM");
            Dgv_Resultat_Recherche.Columns["Adresse_Beneficaire_Type06"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            Dgv_Resultat_Recherche.Columns["Adresse_Beneficaire_Type07"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            Dgv_Resultat_Recherche.Columns["Localite_Pays_Type07"].HeaderText = Msg.GetMessage(Langue, "LOCALITE-PAYS");
            Dgv_Resultat_Recherche.Columns["Montant_A_Payer_Type01"].HeaderText = Msg.GetMessage(Langue, "MONTANT");
            // "c" shows the amount as currency in the current culture, so its symbol and
            // separators follow the machine's settings.
            Dgv_Resultat_Recherche.Columns["Montant_A_Payer_Type01"].DefaultCellStyle.Format = "c";
            Dgv_Resultat_Recherche.Columns["Adresse_Complete"].HeaderText = Msg.GetMessage(Langue, "ADRESSE");
            Dgv_Resultat_Recherche.Columns["Communication_Type07"].HeaderText = Msg.GetMessage(Langue, "COMMUNICATION");
        }


        /// <summary>
        /// Refills the operator combo to suit the chosen field. The date, debit-account and amount
        /// fields get the range operator; the text fields get "contient". A Value with no case
        /// leaves the combo as it was.
        /// </summary>
        private void Cb_Criteres_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Nom_Critere = ((ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex]).Value;

            switch (Nom_Critere)
            {
                case "DT_EXEC_DEMANDEE":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "NO_COMPTE_DEBITER":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "ID_BQE_BENEF":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "NO_CPTE_BENEF":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "NOM":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "MONTANT":
                    Remplir_Comparaison_Sans_Contient();
                    break;
                case "COMMUNICATION":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;
                case "ADRESSE":
                    Remplir_Comparaison_Sans_Compris_Entre();
                    break;

            }
        }


        /// <summary>
        /// Runs one search. It takes the main grid's current data, reads the Values of the chosen
        /// field and operator, calls the matching Rechercher_Par_ method, binds the returned list
        /// to the result grid and shows its row count. Lst_Res starts as an empty list, so a field
        /// key with no case, or a method that rejected the input, still binds an empty list.
        /// </summary>
        private void B_Chercher_Click(object sender, EventArgs e)
        {
            Binding_S = new BindingSource();
            // The main grid's DataSource must be a BindingSource whose own DataSource is a
            // List<Beneficiaires_Lorralor_Etranger>. Any other outer type makes the cast throw, and any
            // other inner type leaves Lst_Beneficiaires null. The list is read again on every
            // search, so matches reflect the main grid as it stands now.
            Binding_S.DataSource = Frm_Lorralor.Dgv_Beneficiaires.DataSource;
            Lst_Beneficiaires = ((BindingSource)Binding_S.DataSource).DataSource as List<Beneficiaires_Lorralor_Etranger>;
            // Both combos are read at their current SelectedIndex; only Value is used here, never
            // the displayed Text.
            ListItem Li_Critere = (ListItem)Cb_Criteres.Items[Cb_Criteres.SelectedIndex];
            ListItem Li_Comparaison = (ListItem)Cb_Comparaison.Items[Cb_Comparaison.SelectedIndex];
            List<Beneficiaires_Lorralor_Etranger> Lst_Res = new List<Beneficiaires_Lorralor_Etranger>();
            switch (Li_Critere.Value)
            {
                case "DT_EXEC_DEMANDEE":
                    Lst_Res = Rechercher_Par_Dt_Execution(Li_Comparaison.Value);
                    break;
                case "NO_COMPTE_DEBITER":
                    Lst_Res = Rechercher_Par_No_Cpte_A_Debiter(Li_Comparaison.Value);
                    break;
                case "ID_BQE_BENEF":
                    Lst_Res = Rechercher_Par_Identification_Banque(Li_Comparaison.Value);
                    break;
                case "NO_CPTE_BENEF":
                    Lst_Res = Rechercher_Par_No_Cpte_Beneificiaire(Li_Comparaison.Value);
                    break;
                case "NOM":
                    Lst_Res = Rechercher_Par_Name(Li_Comparaison.Value);
                    break;
                case "MONTANT":
                    Lst_Res = Rechercher_Par_Montant(Li_Comparaison.Value);
                    break;
                case "COMMUNICATION":
                    Lst_Res = Rechercher_Par_Communication(Li_Comparaison.Value);
                    break;
                case "ADRESSE":
                    Lst_Res = Rechercher_Par_Adresse(Li_Comparaison.Value);
                    break;
            }

            // Binding the new list replaces any earlier results in the grid.
            Dgv_Resultat_Recherche.DataSource = Lst_Res;
            l_Val_Nbr_Beneficiaires.Text = Dgv_Resultat_Recherche.RowCount.ToString();
            // Headers are set and the go-to button enabled only when rows were found. An empty
            // result disables the button, since no row is left to go to.
            if (Lst_Res.Count > 0)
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
        /// Filters on the execution date. The comparison uses the full DateTime, so "=" matches
        /// only rows whose time of day equals the parsed value; that value is midnight when only a
        /// date is typed. DateTime.Parse follows the current culture, so the culture decides
        /// whether day or month comes first. With an empty first box, "&gt;=" matches every row.
        /// The range includes both ends. If the second box is empty, its bound is MinValue, so no
        /// row dated after MinValue can match the range.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_Dt_Execution(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            DateTime Critere_1 = DateTime.MinValue;
            DateTime Critere_2 = DateTime.MinValue;
            try
            {
                if (Txt_Critere_1.Text != "")
                {
                    Critere_1 = DateTime.Parse(Txt_Critere_1.Text);
                }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "")
                {
                    Critere_2 = DateTime.Parse(Txt_Critere_2.Text);
                }
            }
            catch
            {
                // A parse failure shows DT_KO and ends the search with no result. A bound left
                // empty stays at DateTime.MinValue.
                MessageBox.Show(Msg.GetMessage(Langue, "DT_KO"));
                return Lst_Resultat;
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Date_Execution_Type01 == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Date_Execution_Type01 > Critere_1; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Date_Execution_Type01 >= Critere_1; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Date_Execution_Type01 < Critere_1; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Date_Execution_Type01 <= Critere_1; });
                    break;
                case "compris_entre":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return (b.Date_Execution_Type01 >= Critere_1 && b.Date_Execution_Type01 <= Critere_2); });
                    break;
            }
            return Lst_Resultat;
        }
        /// <summary>
        /// Same shape as the date search, applied to the long debit-account number. long.Parse with
        /// its default style accepts only digits, an optional sign and surrounding spaces. The
        /// dashes the grid displays must therefore be left out when typing: 123456789012 parses,
        /// 123-4567890-12 does not. A number outside the long range also lands in the catch.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_No_Cpte_A_Debiter(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            long Critere_1 = 0;
            long Critere_2 = 0;
            try
            {
                if (Txt_Critere_1.Text != "")
                {
                    Critere_1 = long.Parse(Txt_Critere_1.Text);
                }
                if (Operateur_Comparaison == "compris_entre" && Txt_Critere_2.Text != "")
                {
                    Critere_2 = long.Parse(Txt_Critere_2.Text);
                }
            }
            catch
            {
                // As with dates, the search ends after the message with no result.
                MessageBox.Show(Msg.GetMessage(Langue, "NO_CPT_KO"));
                return Lst_Resultat;
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_A_Debiter_Type01 == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_A_Debiter_Type01 > Critere_1; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_A_Debiter_Type01 >= Critere_1; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_A_Debiter_Type01 < Critere_1; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_A_Debiter_Type01 <= Critere_1; });
                    break;
                case "compris_entre":
                    // Inclusive range: with 100 and 200 typed, rows numbered from 100 to 200
                    // match. An empty second box gives 0 as the upper bound, so 100 and empty
                    // matches nothing.
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return (b.Num_Compte_A_Debiter_Type01 >= Critere_1 && b.Num_Compte_A_Debiter_Type01 <= Critere_2); });
                    break;
            }
            return Lst_Resultat;
        }

        /// <summary>
        /// Upper-cases both the typed value and each row's name, so matching ignores letter case.
        /// The ordering operators use string.CompareTo, which follows the current culture, not
        /// character codes. "contient" uses IndexOf, so an empty box matches every row, while "="
        /// with an empty box matches only empty names. Each row's name must be non-null, since
        /// ToUpper is called on it.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_Name(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Nom_Beneficaire_Type06.ToUpper() == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Nom_Beneficaire_Type06.ToUpper().CompareTo(Critere_1) > 0; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Nom_Beneficaire_Type06.ToUpper().CompareTo(Critere_1) >= 0; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Nom_Beneficaire_Type06.ToUpper().CompareTo(Critere_1) < 0; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Nom_Beneficaire_Type06.ToUpper().CompareTo(Critere_1) <= 0; });
                    break;
                case "contient":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Nom_Beneficaire_Type06.ToUpper().IndexOf(Critere_1) >= 0; });
                    break;
            }
            return Lst_Resultat;
        }

        /// <summary>
        /// Same matching rules as Rechercher_Par_Name, applied to the bank identification field.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_Identification_Banque(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Identification_Banque_Type04.ToUpper() == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Identification_Banque_Type04.ToUpper().CompareTo(Critere_1) > 0; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Identification_Banque_Type04.ToUpper().CompareTo(Critere_1) >= 0; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Identification_Banque_Type04.ToUpper().CompareTo(Critere_1) < 0; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Identification_Banque_Type04.ToUpper().CompareTo(Critere_1) <= 0; });
                    break;
                case "contient":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Identification_Banque_Type04.ToUpper().IndexOf(Critere_1) >= 0; });
                    break;
            }
            return Lst_Resultat;
        }
        /// <summary>
        /// Same matching rules as Rechercher_Par_Name. The beneficiary account is compared as text,
        /// so "&gt;" ranks "9" above "10", unlike the numeric debit-account search.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_No_Cpte_Beneificiaire(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_Beneficiaire_Type06.ToUpper() == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_Beneficiaire_Type06.ToUpper().CompareTo(Critere_1) > 0; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_Beneficiaire_Type06.ToUpper().CompareTo(Critere_1) >= 0; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_Beneficiaire_Type06.ToUpper().CompareTo(Critere_1) < 0; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_Beneficiaire_Type06.ToUpper().CompareTo(Critere_1) <= 0; });
                    break;
                case "contient":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Num_Compte_Beneficiaire_Type06.ToUpper().IndexOf(Critere_1) >= 0; });
                    break;
            }
            return Lst_Resultat;
        }
        /// <summary>
        /// Same matching rules as Rechercher_Par_Name, applied to Adresse_Complete.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_Adresse(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Adresse_Complete.ToUpper() == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Adresse_Complete.ToUpper().CompareTo(Critere_1) > 0; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Adresse_Complete.ToUpper().CompareTo(Critere_1) >= 0; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Adresse_Complete.ToUpper().CompareTo(Critere_1) < 0; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Adresse_Complete.ToUpper().CompareTo(Critere_1) <= 0; });
                    break;
                case "contient":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Adresse_Complete.ToUpper().IndexOf(Critere_1) >= 0; });
                    break;
            }
            return Lst_Resultat;
        }
        /// <summary>
        /// Filters on the amount to pay. Empty boxes are first set to "0" on screen, so the user
        /// sees the zero, and a range such as 100 with an empty upper box becomes 100 to 0 and
        /// matches nothing. Each period is replaced by a comma before parsing, so "12.50" is read
        /// as "12,50" under the current culture. The check uses double.Parse, but each predicate
        /// parses the text again as decimal for every row it tests.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_Montant(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            try
            {
                
                // Trim makes a box that holds only spaces count as empty, so it also becomes "0".
                if(Txt_Critere_1.Text.Trim() == "")
                {
                    Txt_Critere_1.Text = "0";
                }
                if (Txt_Critere_2.Text.Trim() == "")
                {
                    Txt_Critere_2.Text = "0";
                }
                // The parsed values are discarded: these calls only check the boxes in use. A
                // failure shows the message and returns an empty result, as the date and account
                // searches do.
                double.Parse(Txt_Critere_1.Text.Replace(".", ","));
                if (Operateur_Comparaison == "compris_entre")
                {
                    double.Parse(Txt_Critere_2.Text.Replace(".", ","));
                }
            }
            catch
            {
                MessageBox.Show(Msg.GetMessage(Langue, "MSG_MT_KO"));
                return Lst_Resultat;
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Montant_A_Payer_Type01 == decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")); });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Montant_A_Payer_Type01 > decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")); });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Montant_A_Payer_Type01 >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")); });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Montant_A_Payer_Type01 < decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")); });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Montant_A_Payer_Type01 <= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")); });
                    break;
                case "compris_entre":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return (b.Montant_A_Payer_Type01 >= decimal.Parse(Txt_Critere_1.Text.Replace(".", ",")) && b.Montant_A_Payer_Type01 <= decimal.Parse(Txt_Critere_2.Text.Replace(".", ","))); });
                    break;
            }
            return Lst_Resultat;
        }
        /// <summary>
        /// Same matching rules as Rechercher_Par_Name, applied to Communication_Type07.
        /// </summary>
        private List<Beneficiaires_Lorralor_Etranger> Rechercher_Par_Communication(string Operateur_Comparaison)
        {
            List<Beneficiaires_Lorralor_Etranger> Lst_Resultat = new List<Beneficiaires_Lorralor_Etranger>();
            string Critere_1 = "";
            if (Txt_Critere_1.Text != "")
            {
                Critere_1 = Txt_Critere_1.Text.ToUpper();
            }
            switch (Operateur_Comparaison)
            {
                case "=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Communication_Type07.ToUpper() == Critere_1; });
                    break;
                case ">":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Communication_Type07.ToUpper().CompareTo(Critere_1) > 0; });
                    break;
                case ">=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Communication_Type07.ToUpper().CompareTo(Critere_1) >= 0; });
                    break;
                case "<":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Communication_Type07.ToUpper().CompareTo(Critere_1) < 0; });
                    break;
                case "<=":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Communication_Type07.ToUpper().CompareTo(Critere_1) <= 0; });
                    break;
                case "contient":
                    Lst_Resultat = Lst_Beneficiaires.FindAll(delegate (Beneficiaires_Lorralor_Etranger b) { return b.Communication_Type07.ToUpper().IndexOf(Critere_1) >= 0; });
                    break;
            }
            return Lst_Resultat;
        }
    }
}
