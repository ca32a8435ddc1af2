/*
 * Builds a GTK# window that switches four outputs on a remote device by POSTing small JSON
 * commands to an HTTP endpoint and showing the outcome. Build lays out a menu bar and a notebook
 * with a control page and an endpoint-settings page, then wires every button and menu action to a
 * handler. Control handlers first call checkIP, which lets them proceed only after validateIP has
 * accepted an IPv4 address and replaced ipx; switchDevice then posts the command and rewrites the
 * shared output text. Endpoint state lives in static fields, so the menu actions, validateIP and
 * switchDevice all read and overwrite the same values.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using Gtk;
using System.Threading;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Mono.Posix;
using MonoWebControl;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

/// <summary>
/// Top-level window holding both the widget tree built in Build and the handlers that drive the
/// remote outputs through RestClient.
/// </summary>
public class MainWindow: Gtk.Window
{
	/// <summary>
	/// Replaced with a new RestClient on each command or connection test, so it always refers to
	/// the most recent request built.
	/// </summary>
	private MonoWebControl.RestClient device;
	private Gtk.UIManager UIManager;
	private Gtk.Action FileAction;
	private Gtk.Action AboutAction;
	private Gtk.Action DefaultApiAction;
	private Gtk.Action LocalApiAction;
	private Gtk.Action ExitAction;
	private Gtk.Action AboutAppAction;
	private Gtk.MenuBar menubar1;
	private Gtk.VBox vbox1;
	private Gtk.ScrolledWindow GtkScrolledWindow4;
	private Gtk.Label label13;
	private Gtk.Notebook notebook1;
	private Gtk.VBox vbox2;
	private Gtk.Frame frame5;
	private Gtk.Alignment GtkAlignment4;
	private Gtk.VBox vbox4;
	private Gtk.Label label4;
	private Gtk.Label opstatus;
	private Gtk.Entry statM;
	private Gtk.Button buttonIP;
	private Gtk.HSeparator hseparator5;
	private Gtk.Label label3;
	private Gtk.HBox hbox1;
	private Gtk.Button button4;
	private Gtk.ScrolledWindow GtkScrolledWindow;
	private Gtk.Label label8;
	private Gtk.Button button5;
	private Gtk.HBox hbox2;
	private Gtk.Button button6;
	private Gtk.ScrolledWindow GtkScrolledWindow1;
	private Gtk.Label label9;
	private Gtk.Button button7;
	private Gtk.HBox hbox3;
	private Gtk.Button button8;
	private Gtk.ScrolledWindow GtkScrolledWindow2;
	private Gtk.Label label10;
	private Gtk.Button button9;
	private Gtk.HBox hbox4;
	private Gtk.Button button11;
	private Gtk.ScrolledWindow GtkScrolledWindow3;
	private Gtk.Label label11;
	private Gtk.Button button10;
	private Gtk.Button button12;
	private Gtk.Button button13;
	private Gtk.Label label1;
	private Gtk.VBox vbox3;
	private Gtk.Label label5;
	private Gtk.Label apidata;
	private Gtk.Label label7;
	private Gtk.Label adstat;
	private Gtk.HSeparator hseparator1;
	private Gtk.HSeparator hseparator2;
	private Gtk.Label label12;
	private Gtk.Frame frame3;
	private Gtk.Alignment GtkAlignment2;
	private Gtk.Entry ipdata;
	private Gtk.Button button2;
	private Gtk.Label label2;
	private Gtk.Label label6;
	/// <summary>
	/// Still "localhost" means no address has been accepted yet; checkIP relies on this exact
	/// value, and only validateIP changes it, to the matched address text.
	/// </summary>
	static string ipx = "localhost";
	static string port = "3000";
	/// <summary>
	/// Set by validateIP to the whole input string, not just the matched address, after a match is
	/// found; only d1onClick reads it.
	/// </summary>
	static string validIP = null;
	static string api2 = "http://" + ipx + ":" + port + "/device/";
	static string api1 = "http://127.0.0.1/device/";
	/// <summary>
	/// api and endPoint start on the fixed loopback URL; switchDevice posts to endPoint, so
	/// whichever handler last assigned it decides where commands go.
	/// </summary>
	static string api = api1;
	static string endPoint = api;
	/// <summary>
	/// Shared scratch values for the last request body; both switchDevice and validateIP overwrite
	/// them before each POST.
	/// </summary>
	static string json = string.Empty;
	static JObject o = null;
	/// <summary>
	/// Text for each output as last set by a successful switchDevice call; it reflects commands
	/// sent, not state read back from the device, and being static it is shared by all instances.
	/// </summary>
	static string out1 = "Output 1 : OFF", out2 = "Output 2 : OFF", out3 = "Output 3 : OFF", out4 = "Output 4 : OFF";

	/// <summary>
	/// Build must run first because init writes to widgets that Build creates, replacing their
	/// placeholder texts.
	/// </summary>
	public MainWindow (): base (Gtk.WindowType.Toplevel)
	{
		Build ();
		init ();
	}
		
	/// <summary>
	/// Setting RetVal to true stops GTK's default destroy of the window; the application's main
	/// loop is ended instead.
	/// </summary>
	protected void OnDeleteEvent (object sender, DeleteEventArgs a)
	{
		Application.Quit ();
		a.RetVal = true;
	}
	
		
	/// <summary>
	/// Resets the visible endpoint to the loopback URL and clears the IP details, without touching
	/// ipx, so checkIP still blocks control until an address is validated.
	/// </summary>
	void init()
	{
		opstatus.Text = "Please provide the IP address of your Raspberry Pi.";
		api = api1;
		endPoint = api;
		apidata.Text = api;
		adstat.Text = string.Empty;
	}

	/// <summary>
	/// Clears the status label and then yields for about 10 ms before completing.
	/// </summary>
	async Task initMessage()
	{
		opstatus.Text = string.Empty;
		await Task.Delay(10);
	}

	/// <summary>
	/// The second assignment replaces the first, so the label ends with the exception message
	/// followed by two lines of hints about the address and the remote server.
	/// </summary>
	void errMessage(Exception e)
	{
		opstatus.Text = e.Message;
		opstatus.Text = e.Message  + "\nCheck the IP address of your device." + "\nAlso, please ensure the server is running in the remote device.";
	}

	/// <summary>
	/// Sends one command and returns 1 when the request call returns without throwing, or 0 when it
	/// throws inside the try; callers await it but ignore the number.
	/// </summary>
	protected async Task<int> switchDevice(string code)
	{
		// Newtonsoft's parser accepts the single-quoted form, and ToString re-emits it with double
		// quotes, so "on0" becomes an indented {"d": "on0"} body.
		json = "{ 'd': '" + code + "'}";
		o = JObject.Parse(json);
		var data = o.ToString();
		string switched = string.Empty;
		// Parsing and client construction sit outside the try, so an exception from either one
		// escapes to the caller instead of reaching errMessage.
		device = new RestClient(endPoint,HttpVerb.POST,data);


		try
		{	
			// The response text is discarded; success here only means the call did not throw.
			device.api("data");
			// Blocks the calling thread for 20 ms before the label updates.
			Thread.Sleep(20);

			// Codes map by index: on0..on3 and off0..off3 drive outputs 1..4. Any other code
			// changes no output and leaves switched empty, though the summary below is still
			// redrawn.
			if (code == "on0") {
				out1 = "Output 1 :  ON";
				switched  = out1;
			} else if (code == "on1") {
				out2 = "Output 2 :  ON";
				switched  = out2;
			} else if (code == "on2") {
				out3 = "Output 3 :  ON";
				switched  = out3;
			} else if (code == "on3") {
				out4 = "Output 4 :  ON";
				switched  = out4;
			} else if (code == "off0") {
				out1 = "Output 1 : OFF";
				switched  = out1;
			} else if (code == "off1") {
				out2 = "Output 2 : OFF";
				switched  = out2;
			} else if (code == "off2") {
				out3 = "Output 3 : OFF";
				switched  = out3;
			} else if (code == "off3") {
				out4 = "Output 4 : OFF";
				switched  = out4;
			} 
			// Always shows all four lines, so one click also shows the last known state of the
			// other outputs.
			opstatus.Text = out1 + "\n" + out2 + "\n" + out3 + "\n" + out4;

			await Task.Delay(50);
			Console.WriteLine(switched);
			return 1;
		}
		catch (Exception e)
		{
			// Shows a connecting message for 700 ms before replacing it with the error text, and
			// leaves the out strings unchanged.
			opstatus.Text = "Connecting to device ...";
			await Task.Delay(700);
			errMessage(e);

			return 0;
		}
	}

	/// <summary>
	/// Returns 1 and reveals the address entry and its connect button while ipx is still
	/// "localhost"; returns 0 once any address has been accepted. Because nothing sets ipx back,
	/// choosing the proxy endpoint afterwards does not block control again.
	/// </summary>
	int checkIP()
	{


		// The check looks only at ipx, so before an address is validated every control action is
		// refused even if the proxy endpoint is selected.
		if(ipx == "localhost")
		{
			statM.Show();
			buttonIP.Show();
			opstatus.Text = "Please provide the IP address of your remote Raspberry Pi device\n before starting your remote control operations.";
			opstatus.HeightRequest = 60;

			return 1;
		}
		else{  return 0; }
	
	}


	/// <summary>
	/// Output 1 ON. Unlike the other single-output handlers, it also proceeds when validIP is set
	/// and enlarges the status label to 100 pixels to fit the four-line summary.
	/// </summary>
	protected async void d1onClick(object sender,EventArgs e)
	{
		// checkIP is evaluated first, so its prompt side effects happen even when validIP alone
		// lets the click through.
		if(checkIP() == 0 || validIP != null) 
		{
			statM.Hide();
			buttonIP.Hide();
			opstatus.HeightRequest=100;
       		   	await switchDevice("on0");

		}
				
	}




	/// <summary>
	/// Each remaining single-output handler hides the address prompt and sends one command only
	/// when checkIP reports an accepted address.
	/// </summary>
	protected async void d2onClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("on1");
		}
	}

	protected async void d3onClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("on2");
		}
	}

	protected async void d4onClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("on3");
		}
	}


	protected async void d1offClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("off0");

		}
	}


	protected async void d2offClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("off1");

		}
	}

	protected async void d3offClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("off2");

		}
	}

	protected async void d4offClick(object sender,EventArgs e)
	{
		if(checkIP() == 0 ) 
		{
			statM.Hide();
			buttonIP.Hide();
			await switchDevice("off3");

		}
	}
		

	/// <summary>
	/// Sends all four ON codes and then all four OFF codes, one awaited call after another, so
	/// output 1 turns on before output 2 and all outputs end OFF.
	/// </summary>
	protected async void SequentialCtrlClick(object sender,EventArgs e)
	{
			try
			{
			if(checkIP() == 0) 
				{
					opstatus.HeightRequest=100;
					statM.Hide();
					buttonIP.Hide();
					// switchDevice catches request failures itself and returns 0, so a failed step
					// does not stop the sequence; the outer catch only sees exceptions raised
					// before its try.
					await switchDevice("on0");
					await switchDevice("on1");
					await switchDevice("on2");
					await switchDevice("on3"); 	
					await switchDevice("off0");
					await switchDevice("off1");
					await switchDevice("off2");
					await switchDevice("off3");

				}
			} catch(Exception ex) {  errMessage(ex); }
	}

	/// <summary>
	/// Sends the four OFF codes in order; as in the sequential handler, a failing request is
	/// reported by switchDevice and the next code is still sent.
	/// </summary>
	protected async void AutoOffClick(object sender,EventArgs e)
	{
		try
		{
			if(checkIP() == 0) 
			{
				opstatus.HeightRequest=100;
				statM.Hide();
				buttonIP.Hide();	
				await switchDevice("off0");
				await switchDevice("off1");
				await switchDevice("off2");
				await switchDevice("off3");


			}
		} catch(Exception ex) {  errMessage(ex); }
	}


	/// <summary>
	/// Accepts text from either address entry, extracts one IPv4-shaped address, points the
	/// endpoint at it on the fixed port, and sends a test command to confirm the device answers.
	/// </summary>
	protected async Task validateIP(string ip)
	{


		// Both placeholder texts count as no input; the initial ipdata text has two spaces and
		// matches neither, so it goes on to the pattern and is reported invalid.
		bool isPrompt = ip.Contains ("Enter server IP address");
		bool isExample = ip.Contains("Enter a valid IP ex. 192.168.1.199");

		if(isPrompt || isExample)
		{
			ipdata.Text = "Enter a valid IP ex. 192.168.1.199";
			// The second assignment wins, so the entry is left showing "Enter server IP address".
			ipdata.Text = "Enter server IP address";

		} else {

		// The pattern requires four dot-separated groups of one to three digits, checking only
		// digit counts, not octet ranges. Exactly one match is required, so text with two
		// addresses is rejected. Surrounding text is allowed, because only word boundaries anchor
		// the match, and in that case only the matched address is stored as ipx.
		Regex rx = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");
		MatchCollection mx = rx.Matches(ip);
			if(mx.Count != 1)
			{
				// Clears and refills the labels with pauses between steps, so the change of
				// message is noticeable; endpoint fields are left as they were.
				apidata.Text = string.Empty;
				await Task.Delay(50);
				apidata.Text = "Invalid IP!";	
				opstatus.Text = "Invalid IP!";
				adstat.Text = string.Empty;
				await Task.Delay(300);
				adstat.Text = "example of valid IP - 192.168.1.199 (IPv4)";
				opstatus.Text = "Invalid IP detected!\nExample of valid IPv4 format  -  192.168.1.199";

			} else {
			try
			{
			ipx = mx[0].Value;
			api2 = "http://" + ipx + ":" + port + "/device/";
			api = api2;
			endPoint = api;
			apidata.Text = api; 
			adstat.Text = "IP: " + ipx + "           PORT: " + port;
			await Task.Delay(50);
			// From here on checkIP returns 0, even if the test request below fails, because ipx
			// has already been replaced.
			validIP = ip;

			opstatus.Text = "Connecting to remote device ...";

			// The test request sends the real off1 command, switching output 2 off on the device,
			// but out2 is not updated.
			json = "{ 'd': 'off1'}";
			o = JObject.Parse(json);
			var data = o.ToString();
			device = new RestClient(endPoint,HttpVerb.POST,data);
			Thread.Sleep(100);
		     	// Sleeps of 100 ms before and after, and 200 ms after parsing, block the calling
		     	// thread while the request runs.
		     	var response = device.api("data");
			Thread.Sleep(100);
			Device reply = JsonConvert.DeserializeObject<Device>(response);
			Thread.Sleep(200);

			// The success message appears only when the item's string form is exactly ["off1"];
			// any other reply leaves "Connecting to remote device ..." on screen.
			if(reply.item.ToString () == "[\"off1\"]"){
				opstatus.Text = "Connection successful.\nDevice is ready for remote operation.";
			}
			} catch(Exception e)  { errMessage(e);  }
		}
	}

	}

	/// <summary>
	/// Settings-page path: validates whatever text is in ipdata.
	/// </summary>
	protected async void ChangeIPClick(object sender,EventArgs e)
	{
		string ip = ipdata.Text;
		await validateIP(ip);
	}

	/// <summary>
	/// Control-page path: validates the text typed into the statM entry, which Build fills with "IP
	/// Address" and which therefore fails the pattern if left unchanged.
	/// </summary>
	protected async void buttonIP_Click(object sender,EventArgs e)
	{
		string ip = statM.Text;
		await validateIP(ip);
	}


	/// <summary>
	/// Switches commands back to the loopback URL without clearing ipx, so control stays enabled if
	/// an address was accepted earlier.
	/// </summary>
	protected void DefaultApiClick (object sender, EventArgs e)
	{
		api = api1;
		endPoint = api;
		apidata.Text = string.Empty;
		apidata.Text = api + "   (using a proxy server)";
		adstat.Text = string.Empty;
	}

	/// <summary>
	/// Uses api2 as it stands; before any address is accepted it is the localhost URL and the
	/// details read "IP: localhost".
	/// </summary>
	protected void LocalApiClick (object sender, EventArgs e)
	{
		api = api2;
		endPoint = api;
		apidata.Text = api + "   (server IP)";
		adstat.Text = "IP: " + ipx + "           PORT: " + port;
	}


	/// <summary>
	/// Destroys and disposes the window before ending the main loop.
	/// </summary>
	protected void AppExitClick (object sender, EventArgs e)
	{
		Destroy ();
		Dispose ();
		Application.Quit ();
	}

	/// <summary>
	/// Opens a new about window on every activation; none are reused.
	/// </summary>
	protected void AboutAppClick (object sender, EventArgs e)
	{
		MonoWebControl.Window w = new MonoWebControl.Window();
		w.Show();
	}

	/// <summary>
	/// Creates all actions and widgets, nests them into a vertical layout, shows them, and only
	/// then connects the signal handlers.
	/// </summary>
	protected virtual void Build ()
	{
		Stetic.Gui.Initialize (this);
		// Six actions share one group; their menu placement is defined later by the UI string, and
		// each label passes through the Mono.Unix catalog for translation.
		this.UIManager = new Gtk.UIManager ();
		Gtk.ActionGroup w1 = new Gtk.ActionGroup ("Default");
		this.FileAction = new Gtk.Action ("FileAction", Mono.Unix.Catalog.GetString ("File"), null, null);
		this.FileAction.ShortLabel = Mono.Unix.Catalog.GetString ("File");
		w1.Add (this.FileAction, null);
		this.AboutAction = new Gtk.Action ("AboutAction", Mono.Unix.Catalog.GetString ("About"), null, null);
		this.AboutAction.ShortLabel = Mono.Unix.Catalog.GetString ("About");
		w1.Add (this.AboutAction, null);
		this.DefaultApiAction = new Gtk.Action ("DefaultApiAction", Mono.Unix.Catalog.GetString ("Proxy Endpoint"), null, null);
		this.DefaultApiAction.ShortLabel = Mono.Unix.Catalog.GetString ("Proxy Endpoint");
		w1.Add (this.DefaultApiAction, null);
		this.LocalApiAction = new Gtk.Action ("LocalApiAction", Mono.Unix.Catalog.GetString ("Server IP Endpoint"), null, null);
		this.LocalApiAction.ShortLabel = Mono.Unix.Catalog.GetString ("Server IP Endpoint");
		w1.Add (this.LocalApiAction, null);
		this.ExitAction = new Gtk.Action ("ExitAction", Mono.Unix.Catalog.GetString ("Exit"), null, "gtk-quit");
		this.ExitAction.ShortLabel = Mono.Unix.Catalog.GetString ("Exit");
		w1.Add (this.ExitAction, null);
		this.AboutAppAction = new Gtk.Action ("AboutAppAction", Mono.Unix.Catalog.GetString ("About"), null, "gtk-about");
		this.AboutAppAction.ShortLabel = Mono.Unix.Catalog.GetString ("About");
		w1.Add (this.AboutAppAction, null);
		// Inserting the group and adding the manager's accelerator group lets the menu actions
		// respond to their keyboard shortcuts.
		this.UIManager.InsertActionGroup (w1, 0);
		this.AddAccelGroup (this.UIManager.AccelGroup);
		this.Name = "MainWindow";
		this.Title = Mono.Unix.Catalog.GetString ("Raspberry Pi  Remote Control Project");
		this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
		this.DefaultWidth = 430;
		this.DefaultHeight = 500;

		// vbox1
		this.vbox1 = new Gtk.VBox ();
		this.vbox1.Name = "vbox1";
		this.vbox1.Spacing = 6;
		this.GtkScrolledWindow4 = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow4.Name = "GtkScrolledWindow4";
		this.GtkScrolledWindow4.ShadowType = Gtk.ShadowType.In;
		Gtk.Viewport w2 = new Gtk.Viewport ();
		w2.ShadowType = Gtk.ShadowType.None;
		this.label13 = new Gtk.Label ();
		this.label13.Name = "label13";
		this.label13.LabelProp = Mono.Unix.Catalog.GetString ("<b>Raspberry Pi Remote Control and Monitoring</b>");
		this.label13.UseMarkup = true;
		w2.Add (this.label13);
		this.GtkScrolledWindow4.Add (w2);
		this.vbox1.Add (this.GtkScrolledWindow4);
		// Each BoxChild fetched after Add sets that child's order and packing; Expand and Fill
		// false keep a widget at its requested size.
		Gtk.Box.BoxChild w5 = (Gtk.Box.BoxChild)this.vbox1 [this.GtkScrolledWindow4];
		w5.Position = 0;

		// notebook1
		this.notebook1 = new Gtk.Notebook ();
		this.notebook1.CanFocus = true;
		this.notebook1.Name = "notebook1";
		this.notebook1.CurrentPage = 1;
		this.notebook1.BorderWidth = 5;
		this.vbox2 = new Gtk.VBox ();
		this.vbox2.Name = "vbox2";
		this.vbox2.Spacing = 5;
		this.vbox2.BorderWidth = 3;
		this.frame5 = new Gtk.Frame ();
		this.frame5.Name = "frame5";
		this.frame5.ShadowType = Gtk.ShadowType.None;
		this.GtkAlignment4 = new Gtk.Alignment (0F, 0F, 1F, 1F);
		this.GtkAlignment4.Name = "GtkAlignment4";
		this.vbox4 = new Gtk.VBox ();
		this.vbox4.Name = "vbox4";
		this.vbox4.Spacing = 6;

		// vbox4 holds the control page from top to bottom: status heading, status label, address
		// entry, connect button, separator, control heading and four output rows at positions 6 to
		// 9.
		this.label4 = new Gtk.Label ();
		this.label4.HeightRequest = 20;
		this.label4.Name = "label4";
		this.label4.LabelProp = Mono.Unix.Catalog.GetString ("<b>Status</b>");
		this.label4.UseMarkup = true;
		this.vbox4.Add (this.label4);
		Gtk.Box.BoxChild w6 = (Gtk.Box.BoxChild)this.vbox4 [this.label4];
		w6.Position = 0;
		w6.Expand = false;
		w6.Fill = false;
		w6.Padding = 10;

		this.opstatus = new Gtk.Label ();
		this.opstatus.HeightRequest = 40;
		this.opstatus.Name = "opstatus";
		this.opstatus.LabelProp = Mono.Unix.Catalog.GetString ("Status Message");
		this.opstatus.Justify = Gtk.Justification.Center;
		this.vbox4.Add (this.opstatus);
		Gtk.Box.BoxChild w7 = (Gtk.Box.BoxChild)this.vbox4 [this.opstatus];
		w7.Position = 1;
		w7.Expand = false;
		w7.Fill = false;

		// Visible text is used here, so the invisible character has no effect unless visibility is
		// turned off.
		this.statM = new Gtk.Entry ();
		this.statM.HeightRequest = 30;
		this.statM.CanFocus = true;
		this.statM.Name = "statM";
		this.statM.Text = Mono.Unix.Catalog.GetString ("IP Address");
		this.statM.IsEditable = true;
		this.statM.InvisibleChar = '●';
		this.statM.Xalign = 0.5F;
		this.vbox4.Add (this.statM);
		Gtk.Box.BoxChild w8 = (Gtk.Box.BoxChild)this.vbox4 [this.statM];
		w8.Position = 2;
		w8.Expand = false;
		w8.Fill = false;

		this.buttonIP = new Gtk.Button ();
		this.buttonIP.CanFocus = true;
		this.buttonIP.Name = "buttonIP";
		this.buttonIP.UseUnderline = true;
		this.buttonIP.Label = Mono.Unix.Catalog.GetString ("Connect to Device");
		this.vbox4.Add (this.buttonIP);
		Gtk.Box.BoxChild w9 = (Gtk.Box.BoxChild)this.vbox4 [this.buttonIP];
		w9.Position = 3;
		w9.Expand = false;
		w9.Fill = false;

		this.hseparator5 = new Gtk.HSeparator ();
		this.hseparator5.Name = "hseparator5";
		this.vbox4.Add (this.hseparator5);
		Gtk.Box.BoxChild w10 = (Gtk.Box.BoxChild)this.vbox4 [this.hseparator5];
		w10.Position = 4;
		w10.Expand = false;
		w10.Fill = false;

		this.label3 = new Gtk.Label ();
		this.label3.HeightRequest = 20;
		this.label3.Name = "label3";
		this.label3.LabelProp = Mono.Unix.Catalog.GetString ("<b>Device Control</b>");
		this.label3.UseMarkup = true;
		this.vbox4.Add (this.label3);
		Gtk.Box.BoxChild w11 = (Gtk.Box.BoxChild)this.vbox4 [this.label3];
		w11.Position = 5;
		w11.Expand = false;
		w11.Fill = false;

		// hbox1
		this.hbox1 = new Gtk.HBox ();
		this.hbox1.Name = "hbox1";
		this.hbox1.Spacing = 6;
		// Each row has an ON button, a fixed 100 by 20 scrolled label naming the output, and an
		// OFF button, both buttons 150 pixels wide.
		this.button4 = new Gtk.Button ();
		this.button4.WidthRequest = 150;
		this.button4.CanFocus = true;
		this.button4.Name = "button4";
		this.button4.UseUnderline = true;
		this.button4.Label = Mono.Unix.Catalog.GetString ("ON");
		this.hbox1.Add (this.button4);
		Gtk.Box.BoxChild w12 = (Gtk.Box.BoxChild)this.hbox1 [this.button4];
		w12.Position = 0;
		w12.Expand = false;
		w12.Fill = false;
		this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow.WidthRequest = 100;
		this.GtkScrolledWindow.HeightRequest = 20;
		this.GtkScrolledWindow.Name = "GtkScrolledWindow";
		this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
		Gtk.Viewport w13 = new Gtk.Viewport ();
		w13.ShadowType = Gtk.ShadowType.None;
		this.label8 = new Gtk.Label ();
		this.label8.Name = "label8";
		this.label8.LabelProp = Mono.Unix.Catalog.GetString ("Output 1");
		w13.Add (this.label8);
		this.GtkScrolledWindow.Add (w13);
		this.hbox1.Add (this.GtkScrolledWindow);
		Gtk.Box.BoxChild w16 = (Gtk.Box.BoxChild)this.hbox1 [this.GtkScrolledWindow];
		w16.Position = 1;
		w16.Expand = false;
		this.button5 = new Gtk.Button ();
		this.button5.WidthRequest = 150;
		this.button5.CanFocus = true;
		this.button5.Name = "button5";
		this.button5.UseUnderline = true;
		this.button5.Label = Mono.Unix.Catalog.GetString ("OFF");
		this.hbox1.Add (this.button5);
		Gtk.Box.BoxChild w17 = (Gtk.Box.BoxChild)this.hbox1 [this.button5];
		w17.Position = 2;
		w17.Expand = false;
		w17.Fill = false;
		this.vbox4.Add (this.hbox1);
		Gtk.Box.BoxChild w18 = (Gtk.Box.BoxChild)this.vbox4 [this.hbox1];
		w18.Position = 6;
		w18.Expand = false;
		w18.Fill = false;

		// hbox2
		this.hbox2 = new Gtk.HBox ();
		this.hbox2.Name = "hbox2";
		this.hbox2.Spacing = 6;
		this.button6 = new Gtk.Button ();
		this.button6.WidthRequest = 150;
		this.button6.CanFocus = true;
		this.button6.Name = "button6";
		this.button6.UseUnderline = true;
		this.button6.Label = Mono.Unix.Catalog.GetString ("ON");
		this.hbox2.Add (this.button6);
		Gtk.Box.BoxChild w19 = (Gtk.Box.BoxChild)this.hbox2 [this.button6];
		w19.Position = 0;
		w19.Expand = false;
		w19.Fill = false;
		this.GtkScrolledWindow1 = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow1.WidthRequest = 100;
		this.GtkScrolledWindow1.HeightRequest = 20;
		this.GtkScrolledWindow1.Name = "GtkScrolledWindow1";
		this.GtkScrolledWindow1.ShadowType = Gtk.ShadowType.In;
		Gtk.Viewport w20 = new Gtk.Viewport ();
		w20.ShadowType = Gtk.ShadowType.None;
		this.label9 = new Gtk.Label ();
		this.label9.HeightRequest = 20;
		this.label9.Name = "label9";
		this.label9.LabelProp = Mono.Unix.Catalog.GetString ("Output 2");
		w20.Add (this.label9);
		this.GtkScrolledWindow1.Add (w20);
		this.hbox2.Add (this.GtkScrolledWindow1);
		Gtk.Box.BoxChild w23 = (Gtk.Box.BoxChild)this.hbox2 [this.GtkScrolledWindow1];
		w23.Position = 1;
		w23.Expand = false;
		this.button7 = new Gtk.Button ();
		this.button7.WidthRequest = 150;
		this.button7.CanFocus = true;
		this.button7.Name = "button7";
		this.button7.UseUnderline = true;
		this.button7.Label = Mono.Unix.Catalog.GetString ("OFF");
		this.hbox2.Add (this.button7);
		Gtk.Box.BoxChild w24 = (Gtk.Box.BoxChild)this.hbox2 [this.button7];
		w24.Position = 2;
		w24.Expand = false;
		w24.Fill = false;
		this.vbox4.Add (this.hbox2);
		Gtk.Box.BoxChild w25 = (Gtk.Box.BoxChild)this.vbox4 [this.hbox2];
		w25.Position = 7;
		w25.Expand = false;
		w25.Fill = false;

		// hbox3
		this.hbox3 = new Gtk.HBox ();
		this.hbox3.Name = "hbox3";
		this.hbox3.Spacing = 6;
		this.button8 = new Gtk.Button ();
		this.button8.WidthRequest = 150;
		this.button8.CanFocus = true;
		this.button8.Name = "button8";
		this.button8.UseUnderline = true;
		this.button8.Label = Mono.Unix.Catalog.GetString ("ON");
		this.hbox3.Add (this.button8);
		Gtk.Box.BoxChild w26 = (Gtk.Box.BoxChild)this.hbox3 [this.button8];
		w26.Position = 0;
		w26.Expand = false;
		w26.Fill = false;
		this.GtkScrolledWindow2 = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow2.WidthRequest = 100;
		this.GtkScrolledWindow2.HeightRequest = 20;
		this.GtkScrolledWindow2.Name = "GtkScrolledWindow2";
		this.GtkScrolledWindow2.ShadowType = Gtk.ShadowType.In;
		Gtk.Viewport w27 = new Gtk.Viewport ();
		w27.ShadowType = Gtk.ShadowType.None;
		this.label10 = new Gtk.Label ();
		this.label10.HeightRequest = 20;
		this.label10.Name = "label10";
		this.label10.LabelProp = Mono.Unix.Catalog.GetString ("Output 3");
		w27.Add (this.label10);
		this.GtkScrolledWindow2.Add (w27);
		this.hbox3.Add (this.GtkScrolledWindow2);
		Gtk.Box.BoxChild w30 = (Gtk.Box.BoxChild)this.hbox3 [this.GtkScrolledWindow2];
		w30.Position = 1;
		w30.Expand = false;
		this.button9 = new Gtk.Button ();
		this.button9.WidthRequest = 150;
		this.button9.CanFocus = true;
		this.button9.Name = "button9";
		this.button9.UseUnderline = true;
		this.button9.Label = Mono.Unix.Catalog.GetString ("OFF");
		this.hbox3.Add (this.button9);
		Gtk.Box.BoxChild w31 = (Gtk.Box.BoxChild)this.hbox3 [this.button9];
		w31.Position = 2;
		w31.Expand = false;
		w31.Fill = false;
		this.vbox4.Add (this.hbox3);
		Gtk.Box.BoxChild w32 = (Gtk.Box.BoxChild)this.vbox4 [this.hbox3];
		w32.Position = 8;
		w32.Expand = false;
		w32.Fill = false;

		// hbox4
		this.hbox4 = new Gtk.HBox ();
		this.hbox4.Name = "hbox4";
		this.hbox4.Spacing = 6;
		// In this row the ON button is button11 and the OFF button is button10, the reverse of the
		// numbering used in the earlier rows; the wiring below follows these names.
		this.button11 = new Gtk.Button ();
		this.button11.WidthRequest = 150;
		this.button11.CanFocus = true;
		this.button11.Name = "button11";
		this.button11.UseUnderline = true;
		this.button11.Label = Mono.Unix.Catalog.GetString ("ON");
		this.hbox4.Add (this.button11);
		Gtk.Box.BoxChild w33 = (Gtk.Box.BoxChild)this.hbox4 [this.button11];
		w33.Position = 0;
		w33.Expand = false;
		w33.Fill = false;
		this.GtkScrolledWindow3 = new Gtk.ScrolledWindow ();
		this.GtkScrolledWindow3.WidthRequest = 100;
		this.GtkScrolledWindow3.HeightRequest = 20;
		this.GtkScrolledWindow3.Name = "GtkScrolledWindow3";
		this.GtkScrolledWindow3.ShadowType = Gtk.ShadowType.In;
		Gtk.Viewport w34 = new Gtk.Viewport ();
		w34.ShadowType = Gtk.ShadowType.None;
		this.label11 = new Gtk.Label ();
		this.label11.HeightRequest = 20;
		this.label11.Name = "label11";
		this.label11.LabelProp = Mono.Unix.Catalog.GetString ("Output 4");
		w34.Add (this.label11);
		this.GtkScrolledWindow3.Add (w34);
		this.hbox4.Add (this.GtkScrolledWindow3);
		Gtk.Box.BoxChild w37 = (Gtk.Box.BoxChild)this.hbox4 [this.GtkScrolledWindow3];
		w37.Position = 1;
		w37.Expand = false;
		this.button10 = new Gtk.Button ();
		this.button10.WidthRequest = 150;
		this.button10.CanFocus = true;
		this.button10.Name = "button10";
		this.button10.UseUnderline = true;
		this.button10.Label = Mono.Unix.Catalog.GetString ("OFF");
		this.hbox4.Add (this.button10);
		Gtk.Box.BoxChild w38 = (Gtk.Box.BoxChild)this.hbox4 [this.button10];
		w38.Position = 2;
		w38.Expand = false;
		w38.Fill = false;
		this.vbox4.Add (this.hbox4);
		Gtk.Box.BoxChild w39 = (Gtk.Box.BoxChild)this.vbox4 [this.hbox4];
		w39.Position = 9;
		w39.Expand = false;
		w39.Fill = false;

		this.GtkAlignment4.Add (this.vbox4);
		this.frame5.Add (this.GtkAlignment4);
		this.vbox2.Add (this.frame5);
		Gtk.Box.BoxChild w42 = (Gtk.Box.BoxChild)this.vbox2 [this.frame5];
		w42.Position = 0;
		w42.Expand = false;
		w42.Fill = false;

		// Whole-panel buttons below the output frame: one runs the ON/OFF sequence, the other
		// switches every output off.
		this.button12 = new Gtk.Button ();
		this.button12.CanFocus = true;
		this.button12.Name = "button12";
		this.button12.UseUnderline = true;
		this.button12.Label = Mono.Unix.Catalog.GetString ("Sequential  ON/OFF  Control");
		this.vbox2.Add (this.button12);
		Gtk.Box.BoxChild w43 = (Gtk.Box.BoxChild)this.vbox2 [this.button12];
		w43.Position = 1;
		w43.Expand = false;
		w43.Fill = false;
		w43.Padding = 5;

		this.button13 = new Gtk.Button ();
		this.button13.CanFocus = true;
		this.button13.Name = "button13";
		this.button13.UseUnderline = true;
		this.button13.Label = Mono.Unix.Catalog.GetString ("All Output Off");
		this.vbox2.Add (this.button13);
		Gtk.Box.BoxChild w44 = (Gtk.Box.BoxChild)this.vbox2 [this.button13];
		w44.Position = 2;
		w44.Expand = false;
		w44.Fill = false;
		w44.Padding = 5;
		// First notebook page, labelled "Main Panel"; the settings page is added next at position
		// 1.
		this.notebook1.Add (this.vbox2);

		this.label1 = new Gtk.Label ();
		this.label1.Name = "label1";
		this.label1.LabelProp = Mono.Unix.Catalog.GetString ("Main Panel");
		this.notebook1.SetTabLabel (this.vbox2, this.label1);
		this.label1.ShowAll ();

		// vbox3
		this.vbox3 = new Gtk.VBox ();
		this.vbox3.Name = "vbox3";
		this.vbox3.Spacing = 6;
		this.label5 = new Gtk.Label ();
		this.label5.HeightRequest = 20;
		this.label5.Name = "label5";
		this.label5.LabelProp = Mono.Unix.Catalog.GetString ("<b>Device Endpoint</b>");
		this.label5.UseMarkup = true;
		this.vbox3.Add (this.label5);
		Gtk.Box.BoxChild w46 = (Gtk.Box.BoxChild)this.vbox3 [this.label5];
		w46.Position = 0;
		w46.Expand = false;
		w46.Fill = false;
		w46.Padding = 15;

		this.apidata = new Gtk.Label ();
		this.apidata.Name = "apidata";
		this.apidata.LabelProp = Mono.Unix.Catalog.GetString ("api");
		this.apidata.Justify = Gtk.Justification.Center;
		this.vbox3.Add (this.apidata);
		Gtk.Box.BoxChild w47 = (Gtk.Box.BoxChild)this.vbox3 [this.apidata];
		w47.Position = 1;
		w47.Expand = false;
		w47.Fill = false;

		this.label7 = new Gtk.Label ();
		this.label7.Name = "label7";
		this.label7.LabelProp = Mono.Unix.Catalog.GetString ("<b>Device IP Details</b>");
		this.label7.UseMarkup = true;
		this.vbox3.Add (this.label7);
		Gtk.Box.BoxChild w48 = (Gtk.Box.BoxChild)this.vbox3 [this.label7];
		w48.Position = 2;
		w48.Expand = false;
		w48.Fill = false;
		w48.Padding = 5;

		this.adstat = new Gtk.Label ();
		this.adstat.Name = "adstat";
		this.adstat.LabelProp = Mono.Unix.Catalog.GetString ("ip address");
		this.adstat.Justify = Gtk.Justification.Center;
		this.vbox3.Add (this.adstat);
		Gtk.Box.BoxChild w49 = (Gtk.Box.BoxChild)this.vbox3 [this.adstat];
		w49.Position = 3;
		w49.Expand = false;
		w49.Fill = false;

		this.hseparator1 = new Gtk.HSeparator ();
		this.hseparator1.Name = "hseparator1";
		this.vbox3.Add (this.hseparator1);
		Gtk.Box.BoxChild w50 = (Gtk.Box.BoxChild)this.vbox3 [this.hseparator1];
		w50.Position = 4;
		w50.Expand = false;
		w50.Fill = false;
		w50.Padding = 10;

		this.hseparator2 = new Gtk.HSeparator ();
		this.hseparator2.Name = "hseparator2";
		this.vbox3.Add (this.hseparator2);
		Gtk.Box.BoxChild w51 = (Gtk.Box.BoxChild)this.vbox3 [this.hseparator2];
		w51.Position = 5;
		w51.Expand = false;
		w51.Fill = false;

		this.label12 = new Gtk.Label ();
		this.label12.Name = "label12";
		this.label12.LabelProp = Mono.Unix.Catalog.GetString ("<b>Connect to a New Device</b>");
		this.label12.UseMarkup = true;
		this.vbox3.Add (this.label12);
		Gtk.Box.BoxChild w52 = (Gtk.Box.BoxChild)this.vbox3 [this.label12];
		w52.Position = 6;
		w52.Expand = false;
		w52.Fill = false;
		w52.Padding = 10;

		this.frame3 = new Gtk.Frame ();
		this.frame3.Name = "frame3";
		this.frame3.ShadowType = Gtk.ShadowType.None;
		this.GtkAlignment2 = new Gtk.Alignment (0F, 0F, 1F, 1F);
		this.GtkAlignment2.Name = "GtkAlignment2";
		// Its initial text is a prompt that validateIP treats as ordinary input, so it must be
		// replaced with an address before connecting.
		this.ipdata = new Gtk.Entry ();
		this.ipdata.CanFocus = true;
		this.ipdata.Name = "ipdata";
		this.ipdata.Text = Mono.Unix.Catalog.GetString ("Enter  device IP address");
		this.ipdata.IsEditable = true;
		this.ipdata.InvisibleChar = '●';
		this.ipdata.Xalign = 0.49F;
		this.GtkAlignment2.Add (this.ipdata);
		this.frame3.Add (this.GtkAlignment2);
		this.vbox3.Add (this.frame3);
		Gtk.Box.BoxChild w55 = (Gtk.Box.BoxChild)this.vbox3 [this.frame3];
		w55.Position = 7;
		w55.Expand = false;
		w55.Fill = false;

		this.button2 = new Gtk.Button ();
		this.button2.CanFocus = true;
		this.button2.Name = "button2";
		this.button2.UseUnderline = true;
		this.button2.BorderWidth = 5;
		this.button2.Label = Mono.Unix.Catalog.GetString ("Connect to Device ");
		this.vbox3.Add (this.button2);
		Gtk.Box.BoxChild w56 = (Gtk.Box.BoxChild)this.vbox3 [this.button2];
		w56.Position = 8;
		w56.Expand = false;
		w56.Fill = false;
		w56.Padding = 5;
		this.notebook1.Add (this.vbox3);
		Gtk.Notebook.NotebookChild w57 = (Gtk.Notebook.NotebookChild)this.notebook1 [this.vbox3];
		w57.Position = 1;

		this.label2 = new Gtk.Label ();
		this.label2.Name = "label2";
		this.label2.LabelProp = Mono.Unix.Catalog.GetString ("API Settings");
		this.notebook1.SetTabLabel (this.vbox3, this.label2);
		this.label2.ShowAll ();
		this.vbox1.Add (this.notebook1);
		Gtk.Box.BoxChild w58 = (Gtk.Box.BoxChild)this.vbox1 [this.notebook1];
		w58.Position = 1;
		w58.Expand = false;
		w58.Fill = false;
		w58.Padding = 5;

		this.label6 = new Gtk.Label ();
		this.label6.Name = "label6";
		this.label6.LabelProp = Mono.Unix.Catalog.GetString ("John Smith 2016 - Raspberry Pi Remote Control Project");
		this.vbox1.Add (this.label6);
		Gtk.Box.BoxChild w59 = (Gtk.Box.BoxChild)this.vbox1 [this.label6];
		w59.Position = 2;
		w59.Expand = false;
		w59.Fill = false;
		w59.Padding = 10;
		// menubar1, added last and moved to the top of vbox1, above the title.
		this.UIManager.AddUiFromString ("<ui><menubar name='menubar1'><menu name='FileAction' action='FileAction'><menuitem name='DefaultApiAction' action='DefaultApiAction'/><menuitem name='LocalApiAction' action='LocalApiAction'/><separator/><menuitem name='ExitAction' action='ExitAction'/></menu><menu name='AboutAction' action='AboutAction'><menuitem name='AboutAppAction' action='AboutAppAction'/></menu></menubar></ui>");
		this.menubar1 = (Gtk.MenuBar)this.UIManager.GetWidget ("/menubar1");
		this.menubar1.Name = "menubar1";
		this.vbox1.Add (this.menubar1);
		Gtk.Box.BoxChild w60 = (Gtk.Box.BoxChild)this.vbox1 [this.menubar1];
		w60.Position = 0;
		w60.Expand = false;
		w60.Fill = false;
		this.Add (this.vbox1);
		if (this.Child != null) {
			this.Child.ShowAll ();
		}
		// ShowAll on the child shows every widget, so this separator has to be hidden afterwards
		// to stay out of view.
		this.hseparator1.Hide ();
		this.Show ();
		// Handlers are attached after the window is shown, so none of them run during
		// construction.
		this.DeleteEvent += new Gtk.DeleteEventHandler (this.OnDeleteEvent);
		this.buttonIP.Clicked += new System.EventHandler (this.buttonIP_Click);
		// Button-to-handler map: button4/button5 drive output 1, button6/button7 output 2,
		// button8/button9 output 3, and button11/button10 output 4.
		this.button4.Clicked += new System.EventHandler (this.d1onClick);
		this.button5.Clicked += new System.EventHandler (this.d1offClick);
		this.button6.Clicked += new System.EventHandler (this.d2onClick);
		this.button7.Clicked += new System.EventHandler (this.d2offClick);
		this.button8.Clicked += new System.EventHandler (this.d3onClick);
		this.button9.Clicked += new System.EventHandler (this.d3offClick);
		this.button11.Clicked += new System.EventHandler (this.d4onClick);
		this.button10.Clicked += new System.EventHandler (this.d4offClick);
		this.button12.Clicked += new System.EventHandler (this.SequentialCtrlClick);
		this.button13.Clicked += new System.EventHandler (this.AutoOffClick);
		this.button2.Clicked += new System.EventHandler (this.ChangeIPClick);
		// Menu actions select the endpoint, exit the application, or open the about window.
		this.DefaultApiAction.Activated += new System.EventHandler (this.DefaultApiClick);
		this.LocalApiAction.Activated += new System.EventHandler (this.LocalApiClick);
		this.ExitAction.Activated += new System.EventHandler (this.AppExitClick);
		this.AboutAppAction.Activated += new System.EventHandler (this.AboutAppClick);
	}
}
