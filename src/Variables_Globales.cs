/*
 * Keeps mutable static values shared across the program; every field starts null except Mode_Asp,
 * which starts false.
 */
namespace Tools
{
    class Variables_Globales
    {
        static public bool Mode_Asp = false;
        static public string Save_Directory_Asp;
        static public string Nom_Fichier_Selectionne;
        static public string Repertoire_Asp;
        static public string Drive_Unc;
        static public string Lecteur;
        static public string Nom_Fichier_Ini;
        static public string Pays;
    }
}
