/*
 * Entry point that runs the configuration form on a single-threaded apartment thread and turns any
 * escaping exception into a message box.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Config
{
	/* ********************** MAIN ******************************** */
	static class Program
	{
		/// <summary>
		/// Application point d'entrée.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try {
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new Form1());
			}
			catch (UnauthorizedAccessException) {
				// A denied access, for instance when reading or writing Config.lua, ends with a
				// prompt to rerun as administrator in the installed UI language; any other
				// exception only shows its message.
				if (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr") {
					MessageBox.Show("Vous n'avez pas les droits d'administrateur.\nRelancez le programme avec les droits d'administrateur.");
				}
				else {
					MessageBox.Show("You don't have administrator privileges.\nPlease, restart the program with administrator privileges.");
				}
				Application.Exit();
			}
			catch (Exception e) {
				MessageBox.Show(e.Message);
			}
		}
	}
	/* ************************* END MAIN ************************ */
}
