/*
 * Describes a Lorralor beneficiary: two static layouts of 128 characters, records 1 and 2, and
 * properties that Enregistrement_Lorralor.Remplir fills by zone name.
 * Divers.Lire_Beneficiaires_Lorralor calls Remplir with Enregistrement_1 and then Enregistrement_2
 * on the same object, then sets the donor id and line numbers itself. Because matching is by name,
 * Identifiant_Type2 and No_Sequence_Type2 find no property here, so record 2 never overwrites
 * Identifiant and No_Sequence from record 1. Blanc_Type2 does have a property, so it is kept apart
 * from Blanc.
 */
namespace Tools
{
    /// <summary>
    /// Bénéficiaire (enregistrements 1 et 2) d'un donneur d'ordres Lorralor, une ligne de la
    /// grille Dgv_Beneficiaires.
    /// </summary>
    public class Beneficiaires_Lorralor
    {
        /// <summary>
        /// Enregistrement 1 : compte, montant, nom, communication et codes (128 caractères).
        /// </summary>
        public static readonly Enregistrement_Lorralor Enregistrement_1 = new Enregistrement_Lorralor("Enreg_1",
            new Zone_Lorralor("Identifiant", 1, 1, Type_Zone_Lorralor.Texte, "1"),
            new Zone_Lorralor("No_Sequence", 2, 4, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("No_Compte_Beneficiaire", 6, 12, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Montant", 18, 12, Type_Zone_Lorralor.Montant),
            new Zone_Lorralor("Nom_Beneficiaire", 30, 26, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Debut_Commission_Ordinaire", 56, 26, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Premiere_Suite_Communication", 82, 26, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Langue", 108, 1, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Nature", 109, 1, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("No_Reference", 110, 10, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Blanc", 120, 9, Type_Zone_Lorralor.Texte));

        /// <summary>
        /// Enregistrement 2, qui suit son enregistrement 1 avec le même n° de séquence : adresse,
        /// suite de la communication, codes frais et civilité (128 caractères).
        /// </summary>
        public static readonly Enregistrement_Lorralor Enregistrement_2 = new Enregistrement_Lorralor("Enreg_2",
            new Zone_Lorralor("Identifiant_Type2", 1, 1, Type_Zone_Lorralor.Texte, "2"),
            new Zone_Lorralor("No_Sequence_Type2", 2, 4, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Adresse_Beneficiaire", 6, 26, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Postal_Beneficiaire", 32, 4, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Localite_Beneficiaire", 36, 22, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Communication_Suite", 58, 53, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Frais", 111, 1, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Civilite_Beneficiaire", 112, 1, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Blanc_Type2", 113, 16, Type_Zone_Lorralor.Texte));

        /// <summary>
        /// Comes from the Id attribute of the Donneur_Ordres element, not from a zone, so Remplir
        /// leaves it alone.
        /// </summary>
        public int Id_Donneur_Ordres { get; set; }
        public string Identifiant { get; set; }
        /// <summary>
        /// Read as a long from a 4-digit Nombre zone, so at most 9999. Convert.ChangeType fits that
        /// into int.
        /// </summary>
        public int No_Sequence { get; set; }
        /// <summary>
        /// Twelve digits, the Belgian account form that Divers.Verifier_Compte_Belge checks.
        /// </summary>
        public long No_Compte_Beneficiaire { get; set; }
        public string Nom_Beneficiaire { get; set; }
        /// <summary>
        /// The Montant zone holds cents in 12 digits: "000000001250" reads as 12.50, and the
        /// largest value is 9999999999.99.
        /// </summary>
        public decimal Montant { get; set; }
        public string Debut_Commission_Ordinaire { get; set; }
        public string Premiere_Suite_Communication { get; set; }
        public string Code_Langue { get; set; }
        public string Code_Nature { get; set; }
        public string No_Reference { get; set; }
        /// <summary>
        /// Text zones are read with their trailing blanks removed, so an all-blank zone such as
        /// Blanc gives "".
        /// </summary>
        public string Blanc { get; set; }
        public string Adresse_Beneficiaire { get; set; }
        public string Code_Postal_Beneficiaire { get; set; }
        public string Localite_Beneficiaire { get; set; }
        public string Communication_Suite { get; set; }
        public string Code_Frais { get; set; }
        public string Code_Civilite_Beneficiaire { get; set; }
        public string Blanc_Type2 { get; set; }
        /// <summary>
        /// Place of the beneficiary in its lot, from 0. No_Ligne_Donneur_Ordre is the payer's row
        /// in the grid.
        /// </summary>
        public int No_Ligne { get; set; }
        public int No_Ligne_Donneur_Ordre { get; set; }
    }
}
