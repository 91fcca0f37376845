namespace Tools
{
    /// <summary>
    /// En-tête (GrpHdr) d'un fichier SEPA, une ligne de la grille Dgv_En_Tete.
    /// </summary>
    public class En_Tete
    {
        public string MessageIdentification { get; set; }
        public string CreationDateTime { get; set; }
        public long NumberOfTransactions { get; set; }
        public double CtrlSum { get; set; }
        public string Name { get; set; }
        public string Identification { get; set; }
        public string Emetteur { get; set; }
    }
}
