/*
 * Takes the skin directory from the first argument, or else the program's folder, and sets it
 * before MainForm loads the files.
 */
using System;
using System.Windows.Forms;
using FngKbdConfig.Classes;

namespace FngKbdConfig
{
	static class Program
	{
		#region Methods

		[STAThread]
		static void Main(string[] args)
		{
			SkinFileInfo.SkinFilesDir = args.Length > 0 ? args[0] : Application.StartupPath;

			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}

		#endregion
	}
}
