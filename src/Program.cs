/*
 * Configures exception handling and visual styles, exits early when either startup check returns
 * true, and records trial time. It then alternates the login dialog and the main window until the
 * main window closes without Cancel.
 */
using System;
using System.Windows.Forms;
namespace Avatar
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(MB.CurrentDomain_UnhandledException);
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			SystemHelper.CheckSoftIsRuning();
			if (SystemHelper.IsOnDiskC())
			{
				Environment.Exit(0);
			}
			if (SystemHelper.IsModifiedExeName())
			{
				Environment.Exit(0);
			}
			AuthHelper.CreateTrialTime();
			bool runLogin = false;
			do
			{
				// Reset each pass so that only a Cancel from the main window repeats the login.
				runLogin = false;
				FrmLogin frmLogin = new FrmLogin();
				frmLogin.ShowDialog();
				frmLogin.Dispose();
				if (frmLogin.DialogResult == DialogResult.OK)
				{
					FrmMain fMain = new FrmMain();
					Application.Run(fMain);
					if (fMain.DialogResult == DialogResult.Cancel)
					{
						runLogin = true;
					}
				}
			}
			while (runLogin);
		}
	}
}
