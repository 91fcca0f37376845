/*
 * Builds a help window listing the product name and version, then one line per menu with its
 * commands. Every label comes from Msg.GetMessage in the language passed in. The whole window is
 * set up in the constructor: a read-only multiline text box fills a 480 by 200 client area centred
 * on screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tools
{
    /// <summary>
    /// Fenêtre d'aide du menu "Aide" : les commandes de l'application dans la langue choisie.
    /// </summary>
    public class Aide : Form
    {
        /// <summary>
        /// Msg supplies every label. The text is built once in the constructor, so showing another
        /// language needs a new Aide.
        /// </summary>
        private Message Msg = new Message();
        private TextBox Txt_Aide;

        public Aide(string Langue)
        {
            Txt_Aide = new TextBox();
            Txt_Aide.Multiline = true;
            Txt_Aide.ReadOnly = true;
            Txt_Aide.Dock = DockStyle.Fill;
            Txt_Aide.BackColor = Color.White;
            // Each menu line is the menu label, " : ", then its commands separated by ", ". The
            // language line puts its two choices in brackets.
            Txt_Aide.Text = Application.ProductName + " " + Application.ProductVersion + Environment.NewLine + Environment.NewLine +
                            Msg.GetMessage(Langue, "FICHIER") + " : " +
                            Msg.GetMessage(Langue, "OUVRIR") + ", " +
                            Msg.GetMessage(Langue, "ENREGISTRER") + ", " +
                            Msg.GetMessage(Langue, "ENREGISTRER_SOUS") + ", " +
                            Msg.GetMessage(Langue, "QUITTER") + Environment.NewLine +
                            Msg.GetMessage(Langue, "TRT_FICHIER") + " : " +
                            Msg.GetMessage(Langue, "LORRALOR_SEPA") + Environment.NewLine +
                            Msg.GetMessage(Langue, "OPTIONS") + " : " +
                            Msg.GetMessage(Langue, "LANGUE") + " (" +
                            Msg.GetMessage(Langue, "FRANCAIS") + ", " +
                            Msg.GetMessage(Langue, "NEERLANDAIS") + ")";
            Controls.Add(Txt_Aide);
            Name = "Aide";
            Text = Msg.GetMessage(Langue, "AIDE");
            ClientSize = new Size(480, 200);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
