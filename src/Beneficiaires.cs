/*
 * Plain data for one SEPA beneficiary: Divers.Lire_Beneficiaires_Nouvelle_Version fills one
 * instance per CdtTrfTxInf, keeping every XML value as text except the amount.
 */
namespace Tools
{
    /// <summary>
    /// Bénéficiaire (CdtTrfTxInf) d'un donneur d'ordres SEPA, une ligne de la grille
    /// Dgv_Beneficiaires.
    /// </summary>
    public class Beneficiaires
    {
        public string EndToEndIdentification { get; set; }
        public string CreditorAccount_Iban { get; set; }
        public string Bic { get; set; }
        public string Name { get; set; }
        public string Adresse { get; set; }
        public string Code_Pays { get; set; }
        public double Amount { get; set; }
        public string Categorie_Paiement { get; set; }
        /// <summary>
        /// Place of the beneficiary in its payer's list, from 0. The next two properties link it
        /// back to that payer's PmtInfId and grid row.
        /// </summary>
        public int No_Ligne { get; set; }
        public string PaymentInformationIdentification_Donneurs_Ordres { get; set; }
        public int No_Ligne_Donneur_Ordre { get; set; }
    }
}
