/*
 * Holds one SEPA payer as Divers.Lire_Donneurs_Ordres reads it from a PmtInf; Clone lets
 * Divers.Cloner_Liste_Donneurs_Ordres copy a list.
 */
namespace Tools
{
    /// <summary>
    /// Donneur d'ordres (PmtInf) d'un fichier SEPA, une ligne de la grille Dgv_Donneurs_Odres.
    /// </summary>
    public class Donneurs_Ordres
    {
        public object Clone()
        {
            // Copies every field. All properties here are strings or value types, so reassigning a
            // property on the copy leaves the original unchanged.
            return MemberwiseClone();
        }

        public string PaymentInformationIdentification { get; set; }
        public string RequestedExecutionDate { get; set; }
        public string Iban { get; set; }
        public string Bic { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Lire_Donneurs_Ordres does not set this, so it stays 0 after reading.
        /// </summary>
        public long No_Employeur { get; set; }
        public string No_Unique_Entreprise { get; set; }
        public string Adresse { get; set; }
        public string Code_Pays { get; set; }
        public long NumberOfTransactions { get; set; }
        public double CtrlSum { get; set; }
        public string InstrPrty { get; set; }
        /// <summary>
        /// Place of the payer in file order, from 0, as numbered by Lire_Donneurs_Ordres.
        /// </summary>
        public int No_Ligne { get; set; }
    }
}
