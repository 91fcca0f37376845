/*
 * Describes the payer record of a Lorralor file: a static 128-character layout, record 0, and one
 * property per zone name. With that layout, Enregistrement_Lorralor.Remplir can fill an instance
 * from a record element. Id_Donneur_Ordres and No_Ligne match no zone, so Remplir never sets them.
 */
namespace Tools
{
    /// <summary>
    /// Donneur d'ordres (enregistrement 0) d'un fichier Lorralor, une ligne de la grille
    /// Dgv_Donneurs_Odres.
    /// </summary>
    public class Donneurs_Ordres_Lorralor
    {
        /// <summary>
        /// Enregistrement 0 : 128 caractères, une zone par propriété du même nom.
        /// </summary>
        public static readonly Enregistrement_Lorralor Enregistrement_0 = new Enregistrement_Lorralor("Enreg_0",
            new Zone_Lorralor("Identifiant", 1, 1, Type_Zone_Lorralor.Texte, "0"),
            new Zone_Lorralor("Zero", 2, 5, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Date_Creation", 7, 6, Type_Zone_Lorralor.Date),
            new Zone_Lorralor("Inter_Banquaire", 13, 3, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Application", 16, 2, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Double", 18, 1, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Zone_Reservee", 19, 3, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Date_Execution", 22, 6, Type_Zone_Lorralor.Date),
            new Zone_Lorralor("No_Cpt_Donneur_Ordre", 28, 12, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("No_Code_Institution_Financiere", 40, 3, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Objet_Paiement", 43, 2, Type_Zone_Lorralor.Nombre),
            new Zone_Lorralor("Nom_Donneur_Ordre", 45, 26, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Adr_Donneur_Ordre", 71, 26, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Postal_Donneur_Ordre", 97, 4, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Localite_Donneur_Ordre", 101, 16, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Langue_Donneur_Ordre", 117, 1, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("No_Immatriculation", 118, 10, Type_Zone_Lorralor.Texte),
            new Zone_Lorralor("Code_Version", 128, 1, Type_Zone_Lorralor.Texte));

        public int Id_Donneur_Ordres { get; set; }
        public string Identifiant { get; set; }
        /// <summary>
        /// A 5-digit Nombre zone read as long, then converted to int by Remplir.
        /// </summary>
        public int Zero { get; set; }
        /// <summary>
        /// Date zones are parsed as ddMMyy with the invariant culture: "311223" gives 31 December
        /// 2023.
        /// </summary>
        public System.DateTime Date_Creation { get; set; }
        public string Inter_Banquaire { get; set; }
        public string Code_Application { get; set; }
        /// <summary>
        /// A one-character text zone, held as a string.
        /// </summary>
        public string Double { get; set; }
        public string Zone_Reservee { get; set; }
        public System.DateTime Date_Execution { get; set; }
        /// <summary>
        /// Twelve-digit account number, kept as long.
        /// </summary>
        public long No_Cpt_Donneur_Ordre { get; set; }
        public int No_Code_Institution_Financiere { get; set; }
        /// <summary>
        /// Two digits read as long and stored as long.
        /// </summary>
        public long Objet_Paiement { get; set; }
        public string Nom_Donneur_Ordre { get; set; }
        public string Adr_Donneur_Ordre { get; set; }
        public string Code_Postal_Donneur_Ordre { get; set; }
        public string Localite_Donneur_Ordre { get; set; }
        public string Langue_Donneur_Ordre { get; set; }
        public string No_Immatriculation { get; set; }
        /// <summary>
        /// Position 128, the last zone, which sets the record length of 128.
        /// </summary>
        public string Code_Version { get; set; }
        public int No_Ligne { get; set; }
    }
}
