using System.Linq;
using Gtk;
using Xunit;

public class MenuJobsTests : WindowTest
{
	void Activate (string item) => Gui.Find<MenuItem> (window, item).Activate ();

	[Fact]
	public void ProxyEndpoint_SendsTheNextCommandToThePortOnThisMachine ()
	{
		// The proxy endpoint names no port, so HTTP goes to port 80 here.
		using (var proxy = new DeviceStandIn (80)) {
			Gui.Connect (window, "127.0.0.1");
			Activate ("DefaultApiAction");
			Assert.Equal ("http://127.0.0.1/device/   (using a proxy server)", Gui.Text (window, "apidata"));
			Assert.Equal ("", Gui.Text (window, "adstat"));

			Gui.Click (window, "button4");
			Assert.True (Gui.Pump (() => proxy.Received.Length == 1));
			Assert.Equal (new[] { "on0" }, proxy.Received);
			// The device saw only the connect probe.
			Assert.Equal (new[] { "off1" }, device.Received);
		}
	}

	[Fact]
	public void ServerIpEndpoint_SendsCommandsBackToPort3000 ()
	{
		using (var proxy = new DeviceStandIn (80)) {
			Gui.Connect (window, "127.0.0.1");
			Activate ("DefaultApiAction");
			Activate ("LocalApiAction");
			Assert.Equal ("http://127.0.0.1:3000/device/   (server IP)", Gui.Text (window, "apidata"));
			Assert.Equal ("IP: 127.0.0.1           PORT: 3000", Gui.Text (window, "adstat"));

			Gui.Click (window, "button4");
			Assert.True (Gui.Pump (() => device.Received.Length == 2));
			Assert.Equal (new[] { "off1", "on0" }, device.Received);
			Assert.Empty (proxy.Received);
		}
	}

	[Fact]
	public void About_OpensANewWindowEachTime ()
	{
		Activate ("AboutAppAction");
		Activate ("AboutAppAction");
		// Each activation is expected to open its own visible About window.
		var about = Gtk.Window.ListToplevels ().OfType<MonoWebControl.Window> ().Where (w => w.Visible).ToArray ();
		Assert.Equal (2, about.Length);
		foreach (var w in about)
			w.Destroy ();
	}

	[Fact]
	public void Exit_EndsTheMainLoop ()
	{
		var timedOut = false;
		// If Exit does not end the loop within five seconds, this quits it and marks failure;
		// returning false runs it once.
		var timeout = GLib.Timeout.Add (5000, () => { timedOut = true; Application.Quit (); return false; });
		// Queued so the activation runs inside the loop started next.
		Application.Invoke (delegate { Activate ("ExitAction"); });
		Application.Run ();
		GLib.Source.Remove (timeout);
		Assert.False (timedOut);
	}
}
