/*
 * Starts the application by running frmMain with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace CSDemo
{
	static internal class Program
	{
		[STAThread()]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
