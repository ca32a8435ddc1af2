namespace Stetic
{
	/// <summary>
	/// The Stetic designer's one-time initialisation, called first by every Build.
	/// </summary>
	internal class Gui
	{
		private static bool initialized;

		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (initialized == false) {
				initialized = true;
			}
		}
	}
}
