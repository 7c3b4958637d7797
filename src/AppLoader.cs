namespace SLIMProgrammer
{
	public class AppLoader
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment.
		/// </summary>
		[System.STAThreadAttribute()]
        private static void Main()
		{
            //Display the splash screen
            Splasher.Show();
            DoStartup();
		}

        private static void DoStartup()
		{
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Returns only when the main form closes.
            System.Windows.Forms.Application.Run(new MainForm());
		}
	}
}
