/*
 * Runs a Cwfx_ReportDataBusinessFarComList form as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ZENLEREX.Client
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new Cwfx.Cwfx_ReportDataBusinessFarComList());
		}
	}
}
