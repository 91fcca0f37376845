namespace Tools.Langue
{
    /// <summary>
    /// Noms des colonnes de la grille des bénéficiaires Lorralor, ceux des propriétés de
    /// Beneficiaires_Lorralor.
    /// </summary>
    public enum Enum_Nom_Champ_Lorralor
    {
        Id_Donneur_Ordres,
        Identifiant,
        No_Sequence,
        No_Compte_Beneficiaire,
        Nom_Beneficiaire,
        Montant,
        Debut_Commission_Ordinaire,
        Premiere_Suite_Communication,
        Code_Langue,
        Code_Nature,
        No_Reference,
        Blanc,
        Adresse_Beneficiaire,
        Code_Postal_Beneficiaire,
        Localite_Beneficiaire,
        Communication_Suite,
        Code_Frais,
        Code_Civilite_Beneficiaire,
        Blanc_Type2,
        No_Ligne,
        No_Ligne_Donneur_Ordre
    }
}
