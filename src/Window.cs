/*
 * Builds the About window: a top-level window centred on its parent, with a 20-pixel border,
 * holding one centred label whose markup shows the name in bold.
 */
namespace MonoWebControl
{
	/// <summary>
	/// The About window.
	/// </summary>
	public class Window : Gtk.Window
	{
		private Gtk.Label label1;

		public Window () : base (Gtk.WindowType.Toplevel)
		{
			Build ();
		}

		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			this.Name = "MonoWebControl.Window";
			this.Title = Mono.Unix.Catalog.GetString ("About");
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			this.BorderWidth = 20;

			this.label1 = new Gtk.Label ();
			this.label1.Name = "label1";
			this.label1.LabelProp = Mono.Unix.Catalog.GetString ("<b>MonoWebControl</b>\nRaspberry Pi Remote Control Project");
			this.label1.UseMarkup = true;
			this.label1.Justify = Gtk.Justification.Center;
			this.Add (this.label1);
			// ShowAll reaches only the label; the window itself stays hidden until something shows
			// it.
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
		}
	}
}
