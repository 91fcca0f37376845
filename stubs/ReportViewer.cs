// Stand-in for Microsoft.Reporting.WinForms (ReportViewer), which no registry serves here and
// which is a report renderer. It draws no RDLC: RefreshReport shows, as plain text, the report's
// parameters and the public properties of each data source's object or list; PrintDialog shows
// the standard print dialog and prints that text. Only the members the forms call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public string Name;
        public string Value;

        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        public List<ReportDataSource> DataSources = new List<ReportDataSource>();
        public string ReportEmbeddedResource { get; set; }
        internal List<ReportParameter> Parametres = new List<ReportParameter>();

        public void SetParameters(ReportParameter parameter)
        {
            Parametres.RemoveAll(p => p.Name == parameter.Name);
            Parametres.Add(parameter);
        }

        /// <summary>Le texte du rapport : les paramètres, puis chaque source de données.</summary>
        internal string Texte()
        {
            StringBuilder Sb = new StringBuilder();
            // ReportEmbeddedResource only becomes the first line of the text here, whereas the
            // real LocalReport loads the report definition from that embedded resource.
            Sb.AppendLine(ReportEmbeddedResource);
            foreach (ReportParameter P in Parametres)
            {
                Sb.AppendLine(P.Name + " = " + P.Value);
            }
            foreach (ReportDataSource Source in DataSources)
            {
                Sb.AppendLine();
                Sb.AppendLine("[" + Source.Name + "]");
                object Valeur = Source.Value;
                while (Valeur is BindingSource)
                {
                    Valeur = ((BindingSource)Valeur).DataSource;
                }
                IEnumerable Liste = Valeur as IEnumerable;
                if (Liste == null || Valeur is string)
                {
                    Liste = new object[] { Valeur };
                }
                foreach (object Element in Liste)
                {
                    if (Element == null) continue;
                    foreach (var Propriete in Element.GetType().GetProperties())
                    {
                        if (Propriete.GetIndexParameters().Length == 0)
                        {
                            Sb.AppendLine(Propriete.Name + " : " + Propriete.GetValue(Element, null));
                        }
                    }
                    Sb.AppendLine();
                }
            }
            return Sb.ToString();
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox Texte = new TextBox();

        public LocalReport LocalReport { get; } = new LocalReport();

        public ReportViewer()
        {
            Texte.Multiline = true;
            Texte.ReadOnly = true;
            Texte.ScrollBars = ScrollBars.Both;
            Texte.Dock = DockStyle.Fill;
            Controls.Add(Texte);
        }

        public override string Text
        {
            get { return Texte.Text; }
            set { Texte.Text = value; }
        }

        public void RefreshReport()
        {
            // Builds the text synchronously, so it is ready when this returns; the real control
            // processes and renders the report asynchronously.
            Texte.Text = LocalReport.Texte();
        }

        public DialogResult PrintDialog()
        {
            PrintDocument Document = new PrintDocument();
            string[] Lignes = Texte.Text.Split('\n');
            int Ligne = 0;
            Document.PrintPage += (s, e) =>
            {
                float Y = e.MarginBounds.Top;
                while (Ligne < Lignes.Length && Y < e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(Lignes[Ligne++].TrimEnd('\r'), Font, Brushes.Black, e.MarginBounds.Left, Y);
                    Y += Font.GetHeight(e.Graphics);
                }
                e.HasMorePages = Ligne < Lignes.Length;
            };
            PrintDialog Dialogue = new PrintDialog();
            Dialogue.Document = Document;
            DialogResult Resultat = Dialogue.ShowDialog();
            if (Resultat == DialogResult.OK)
            {
                Document.Print();
            }
            return Resultat;
        }
    }
}
