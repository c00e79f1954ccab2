using System;

namespace ModelImporter
{
	/// <summary>
	/// The program: opens the library window and ends on an error that cannot be recovered.
	/// </summary>
	public class Application : System.Windows.Application
	{
		[STAThread]
		public static void Main ()
		{
			new Application ().Run (new LibraryWindow ());
		}

		/// <summary>
		/// The caller has shown the error already; a terminating one closes the program.
		/// </summary>
		public void UnhandledException (object sender, UnhandledExceptionEventArgs e)
		{
			Console.Error.WriteLine (e.ExceptionObject);
			if (e.IsTerminating) {
				Shutdown (1);
			}
		}
	}
}
