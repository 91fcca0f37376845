using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tools.Tests
{
    /// <summary>
    /// Runs a test's body on its own STA thread, where a timer answers every modal window (message
    /// box, file dialog, report) as soon as it opens, so that no test waits on a click.
    /// </summary>
    public static class Interface
    {
        /// <summary>Text of each message box, in the order shown: caption, then message.</summary>
        public static List<string> Messages = new List<string>();
        /// <summary>Answer given to each message box; the next one is taken first.</summary>
        public static Queue<DialogResult> Reponses = new Queue<DialogResult>();
        /// <summary>File name typed into the next file dialog; null cancels it.</summary>
        public static string Fichier_Dialogue;
        /// <summary>File name the last file dialog proposed.</summary>
        public static string Nom_Propose;
        /// <summary>Called with each other modal form before it is closed.</summary>
        public static Action<Form> Avant_Fermeture;

        private static readonly object Verrou = new object();

        public static void Executer(Action Action)
        {
            lock (Verrou)
            {
                Messages.Clear();
                Reponses.Clear();
                Fichier_Dialogue = null;
                Avant_Fermeture = null;
                Exception Erreur = null;
                Thread T = new Thread(() =>
                {
                    System.Windows.Forms.Timer Minuterie = new System.Windows.Forms.Timer { Interval = 30 };
                    Minuterie.Tick += (s, e) => Repondre();
                    Minuterie.Start();
                    try
                    {
                        Action();
                    }
                    catch (Exception Ex)
                    {
                        Erreur = Ex;
                    }
                    finally
                    {
                        Minuterie.Stop();
                        foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
                        {
                            F.Dispose();
                        }
                        Variables_Globales.Mode_Asp = false;
                    }
                });
                T.SetApartmentState(ApartmentState.STA);
                T.Start();
                T.Join();
                if (Erreur != null)
                {
                    throw new Exception(Erreur.Message, Erreur);
                }
            }
        }

        /// <summary>Lets the forms' queued events (Load, BeginInvoke) run.</summary>
        public static void Attendre()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        private static void Repondre()
        {
            // A form that opens a message box while it loads is left until the box is answered.
            bool Message_Ouvert = Application.OpenForms.Cast<Form>().Any(F => F.Visible && F.GetType().Name == "MessageBoxForm");
            foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!F.Modal || !F.Visible)
                {
                    continue;
                }
                string Type = F.GetType().Name;
                if (Message_Ouvert && Type != "MessageBoxForm")
                {
                    continue;
                }
                if (Type == "MessageBoxForm")
                {
                    FieldInfo Texte = F.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(F.Text + " | " + (Texte == null ? "" : Texte.GetValue(F)));
                    F.DialogResult = Reponses.Count > 0 ? Reponses.Dequeue() : DialogResult.OK;
                }
                else if (Type == "DialogForm")
                {
                    Repondre_Dialogue_Fichier(F);
                }
                else
                {
                    if (Avant_Fermeture != null)
                    {
                        Avant_Fermeture(F);
                    }
                    F.Close();
                }
            }
        }

        /// <summary>
        /// Mono's common dialogs run in a DialogForm that keeps the dialog in a field; a file
        /// dialog is given the name as if typed and accepted, any other dialog is cancelled.
        /// </summary>
        private static void Repondre_Dialogue_Fichier(Form F)
        {
            FieldInfo Champ = F.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(c => typeof(CommonDialog).IsAssignableFrom(c.FieldType));
            FileDialog Dialogue = Champ == null ? null : Champ.GetValue(F) as FileDialog;
            if (Fichier_Dialogue == null || Dialogue == null)
            {
                F.DialogResult = DialogResult.Cancel;
                return;
            }
            Nom_Propose = Path.GetFileName(Champ_Prive<ComboBox>(Dialogue, "fileNameComboBox").Text);
            // Mono takes the name only from its own box and its own Open/Save button.
            Champ_Prive<ComboBox>(Dialogue, "fileNameComboBox").Text = Fichier_Dialogue;
            Fichier_Dialogue = null;
            Champ_Prive<Button>(Dialogue, "openSaveButton").PerformClick();
        }

        private static T Champ_Prive<T>(object Objet, string Nom)
        {
            return (T)typeof(FileDialog).GetField(Nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Objet);
        }

        /// <summary>Calls a private method of a form, as its own events do.</summary>
        public static object Appeler(object Objet, string Methode, params object[] Arguments)
        {
            MethodInfo M = Objet.GetType().GetMethod(Methode, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            try
            {
                return M.Invoke(Objet, Arguments);
            }
            catch (TargetInvocationException Ex)
            {
                throw Ex.InnerException;
            }
        }

        /// <summary>
        /// Clicks a cell of the grid's first row, then presses Right three times, each through the
        /// grid's own key handling as a key press.
        /// </summary>
        public static void Fleche_Droite(DataGridView Dgv, string Colonne)
        {
            Dgv.CurrentCell = Dgv.Rows[0].Cells[Colonne];
            for (int i = 0; i < 3; i++)
            {
                Appeler(Dgv, "OnKeyDown", new KeyEventArgs(Keys.Right));
            }
        }

        /// <summary>Reads a private field of a form.</summary>
        public static T Champ<T>(object Objet, string Nom)
        {
            return (T)Objet.GetType().GetField(Nom, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Objet);
        }

        /// <summary>A new empty folder under TEMP for one test's files.</summary>
        public static string Dossier()
        {
            string D = Path.Combine(Path.GetTempPath(), "tools_tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(D);
            return D;
        }
    }
}
