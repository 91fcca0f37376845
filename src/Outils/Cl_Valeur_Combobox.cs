namespace Outils
{
    /// <summary>
    /// Valeur d'une liste déroulante : le code (ID) et le libellé affiché.
    /// </summary>
    public class Cl_Valeur_Combobox
    {
        public string ID { get; set; }
        public string Affichage { get; set; }
    }
}
