/*
 * Starts the Windows Forms application with visual styles and runs Hauptmaske as the main form.
 */
using System;
using System.Windows.Forms;
using ZalveVex.GUI;

namespace ZalveVex
{
	internal static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Hauptmaske());
		}
	}
}
