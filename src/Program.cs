using System;
using System.Windows.Forms;

namespace Tools
{
	internal static class Program
	{
		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			string text = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (args.Length != 0)
			{
				int upperBound = args.GetUpperBound(0);
				text3 = "";
				// A key may appear anywhere in an argument, its value starts right after it, and a
				// later argument with the same key overrides an earlier one.
				for (int i = 0; i <= upperBound; i++)
				{
					
					text4 = args[i].ToString();
					if (text4.IndexOf("file=") > -1)
					{
						//modification le 14/05/2015 de façon à avoir le chemin complet pour ouverture d'un fichier
						text2 = text4.Substring(text4.IndexOf("file=") + 5);
					}
					if (text4.IndexOf("language=") > -1)
					{
						text = text4.Substring(text4.IndexOf("language=") + 9);
					}
					// The 12-character prefix is skipped.
					if (text4.IndexOf("fichier_ini=") > -1)
					{
						text3 = text4.Substring(12, text4.Length - 12);
					}
				}
				// When no fichier_ini= argument is given and there is exactly one argument, that
				// whole argument is used as the settings file path.
				if (text3 == "")
				{
					if (upperBound == 0)
					{
						text3 = args[0].ToString();
					}
				}
			}
			Application.Run(new Mdi_Application_Tools(text2, text, text3));
		}
	}
}
