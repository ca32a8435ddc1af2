using System.Threading;
using Gtk;

namespace MonoWebControl
{
	public class MainClass
	{
		public static void Main (string[] args)
		{
			Start ();
			Application.Run ();
		}

		/// <summary>
		/// Initialises GTK and opens the main window (its Build shows it). The handlers' code after
		/// each await goes back to the main loop through GtkSynchronizationContext.
		/// </summary>
		public static MainWindow Start ()
		{
			Application.Init ();
			SynchronizationContext.SetSynchronizationContext (new GtkSynchronizationContext ());
			return new MainWindow ();
		}
	}

	/// <summary>
	/// Runs posted callbacks on the GTK main loop.
	/// </summary>
	class GtkSynchronizationContext : SynchronizationContext
	{
		public override void Post (SendOrPostCallback d, object state)
		{
			Application.Invoke (delegate { d (state); });
		}
	}
}
