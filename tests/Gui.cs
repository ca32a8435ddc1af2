using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Gtk;
using MonoWebControl;
using Xunit;
using Xunit.Sdk;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Opens the program's main window as its start does and drives it through its widgets.
/// </summary>
static class Gui
{
	/// <summary>
	/// MainWindow keeps its connection state in static fields: running its type initializer again
	/// gives each test the state of a newly started program.
	/// </summary>
	public static MainWindow Open ()
	{
		typeof (MainWindow).TypeInitializer.Invoke (null, null);
		return MainClass.Start ();
	}

	public static T Find<T> (Widget root, string name) where T : Widget
	{
		if (root.Name == name)
			return (T)root;
		var item = root as MenuItem;
		if (item != null && item.Submenu != null)
			return Find<T> (item.Submenu, name);
		var container = root as Container;
		return container == null ? null : container.Children.Select (c => Find<T> (c, name)).FirstOrDefault (w => w != null);
	}

	public static string Text (Widget root, string label) => Find<Label> (root, label).Text;

	/// <summary>
	/// Runs the main loop, for at most five seconds, until the condition holds and, unless told
	/// otherwise, every handler that the test started has finished (xunit waits for them).
	/// </summary>
	public static bool Pump (Func<bool> until, bool handlersDone = true)
	{
		var handlers = (AsyncTestSyncContext)SynchronizationContext.Current;
		Func<bool> done = () => until () && (!handlersDone || handlers.WaitForCompletionAsync ().IsCompleted);
		var watch = Stopwatch.StartNew ();
		while (!done () && watch.ElapsedMilliseconds < 5000) {
			while (Application.EventsPending ())
				Application.RunIteration (false);
			Thread.Sleep (5);
		}
		return done ();
	}

	public static void Click (Widget root, string button) => Find<Button> (root, button).Click ();

	/// <summary>
	/// Types an address into the API Settings entry, clicks Connect and waits for the outcome.
	/// </summary>
	public static void Connect (Widget root, string ip)
	{
		Find<Entry> (root, "ipdata").Text = ip;
		Click (root, "button2");
		Pump (() => Text (root, "opstatus").StartsWith ("Connection successful") || Text (root, "opstatus").StartsWith ("Invalid IP detected")
			|| Text (root, "opstatus").Contains ("\nCheck the IP address"));
	}
}

/// <summary>
/// Each test opens a new main window, with the device stand-in listening on 127.0.0.1:3000.
/// </summary>
public abstract class WindowTest : IDisposable
{
	protected readonly DeviceStandIn device = new DeviceStandIn ();
	protected readonly MainWindow window = Gui.Open ();

	protected string Status => Gui.Text (window, "opstatus");

	public void Dispose ()
	{
		window.Destroy ();
		device.Dispose ();
	}
}

/// <summary>
/// Runs stubs/device_server.py on 127.0.0.1 and collects the commands it prints.
/// </summary>
public sealed class DeviceStandIn : IDisposable
{
	readonly Process process;
	readonly List<string> received = new List<string> ();

	public DeviceStandIn (int port = 3000)
	{
		var dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists (Path.Combine (dir, "stubs", "device_server.py")))
			dir = Path.GetDirectoryName (dir.TrimEnd ('/'));
		process = Process.Start (new ProcessStartInfo ("python3", "stubs/device_server.py " + port) {
			WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true
		});
		process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (received) received.Add (e.Data); };
		process.BeginOutputReadLine ();
		for (var tries = 0; ; tries++) {
			try {
				using (new TcpClient ("127.0.0.1", port)) break;
			} catch (SocketException) when (tries < 100) {
				Thread.Sleep (50);
			}
		}
	}

	public string[] Received { get { lock (received) return received.ToArray (); } }

	public void Dispose ()
	{
		process.Kill ();
		process.WaitForExit ();
	}
}
