using Gtk;
using Xunit;

public class DeviceJobsTests : WindowTest
{
	/// <summary>
	/// The suffix the status ends with when no device answers at the address.
	/// </summary>
	const string Hints = "\nCheck the IP address of your device.\nAlso, please ensure the server is running in the remote device.";

	[Fact]
	public void Start_ShowsPromptControlsAndProxyEndpoint ()
	{
		Assert.Equal ("Please provide the IP address of your Raspberry Pi.", Status);
		Assert.True (Gui.Find<Entry> (window, "statM").Visible);
		Assert.True (Gui.Find<Button> (window, "buttonIP").Visible);
		Assert.Equal ("Sequential  ON/OFF  Control", Gui.Find<Button> (window, "button12").Label);
		Assert.Equal ("All Output Off", Gui.Find<Button> (window, "button13").Label);
		Assert.Equal ("http://127.0.0.1/device/", Gui.Text (window, "apidata"));
	}

	[Fact]
	public void Connect_FromEitherEntry_ProbesDeviceOnPort3000 ()
	{
		Gui.Find<Entry> (window, "statM").Text = "127.0.0.1";
		Gui.Click (window, "buttonIP");
		Assert.True (Gui.Pump (() => Status.StartsWith ("Connection successful.")));
		Gui.Find<Entry> (window, "ipdata").Text = "127.0.0.1";
		Gui.Click (window, "button2");
		// Two commands: one probe from each connect path, the prompt entry with buttonIP and the
		// settings entry with button2.
		Assert.True (Gui.Pump (() => device.Received.Length == 2));

		Assert.Equal ("Connection successful.\nDevice is ready for remote operation.", Status);
		Assert.Equal ("http://127.0.0.1:3000/device/", Gui.Text (window, "apidata"));
		Assert.Equal ("IP: 127.0.0.1           PORT: 3000", Gui.Text (window, "adstat"));
		Assert.Equal (new[] { "off1", "off1" }, device.Received);

		// Text around the address is expected to be ignored: the endpoint stays the same and a
		// third probe is sent.
		Gui.Connect (window, "at 127.0.0.1 ");
		Assert.Equal ("http://127.0.0.1:3000/device/", Gui.Text (window, "apidata"));
		Assert.Equal (new[] { "off1", "off1", "off1" }, device.Received);
	}

	[Fact]
	public void SwitchOneOutput_EachButtonSendsItsCommandAndStatusShowsAllFour ()
	{
		Gui.Connect (window, "127.0.0.1");
		var buttons = new[] { "button4", "button6", "button8", "button11", "button5", "button7", "button9", "button10" };
		for (var i = 0; i < buttons.Length; i++) {
			Gui.Click (window, buttons [i]);
			Assert.True (Gui.Pump (() => device.Received.Length == i + 2));
			// At i = 2 outputs 1 to 3 are on and output 4 is still off.
			if (i == 2)
				Assert.True (Gui.Pump (() => Status == "Output 1 :  ON\nOutput 2 :  ON\nOutput 3 :  ON\nOutput 4 : OFF"));
		}
		Assert.Equal (new[] { "off1", "on0", "on1", "on2", "on3", "off0", "off1", "off2", "off3" }, device.Received);
		Assert.False (Gui.Find<Entry> (window, "statM").Visible);
	}

	[Fact]
	public void SequentialControl_SendsOnThenOffInOrder ()
	{
		Gui.Connect (window, "127.0.0.1");
		Gui.Click (window, "button12");
		// Nine commands: the probe, then on0 to on3 and off0 to off3.
		Assert.True (Gui.Pump (() => device.Received.Length == 9));
		Assert.Equal (new[] { "off1", "on0", "on1", "on2", "on3", "off0", "off1", "off2", "off3" }, device.Received);
		Assert.True (Gui.Pump (() => Status == "Output 1 : OFF\nOutput 2 : OFF\nOutput 3 : OFF\nOutput 4 : OFF"));
	}

	[Fact]
	public void AllOutputOff_SendsOffToEachOutput ()
	{
		Gui.Connect (window, "127.0.0.1");
		Gui.Click (window, "button13");
		// Five commands: the probe and one off per output.
		Assert.True (Gui.Pump (() => device.Received.Length == 5));
		Assert.Equal (new[] { "off1", "off0", "off1", "off2", "off3" }, device.Received);
	}

	[Fact]
	public void Connect_InvalidTextOrPlaceholder_SetsNoEndpoint ()
	{
		// Three octets are not a valid IPv4 address, so no endpoint is set.
		Gui.Connect (window, "192.168.1");
		Assert.Equal ("Invalid IP detected!\nExample of valid IPv4 format  -  192.168.1.199", Status);
		Assert.Equal ("Invalid IP!", Gui.Text (window, "apidata"));
		Assert.Equal ("example of valid IP - 192.168.1.199 (IPv4)", Gui.Text (window, "adstat"));

		// The placeholder text is left untouched and sends nothing.
		Gui.Find<Entry> (window, "ipdata").Text = "Enter server IP address";
		Gui.Click (window, "button2");
		Assert.Equal ("Enter server IP address", Gui.Find<Entry> (window, "ipdata").Text);
		Assert.Equal ("Invalid IP!", Gui.Text (window, "apidata"));
		Assert.Empty (device.Received);
	}

	[Fact]
	public void Command_BeforeAnAddressIsSet_PromptsAndSendsNothing ()
	{
		// Hiding the prompt first lets the test see that a command shows it again.
		Gui.Find<Entry> (window, "statM").Hide ();
		Gui.Click (window, "button4");
		Gui.Click (window, "button12");
		Assert.StartsWith ("Please provide the IP address of your remote Raspberry Pi device", Status);
		Assert.True (Gui.Find<Entry> (window, "statM").Visible);
		Assert.Empty (device.Received);
	}

	[Fact]
	public void NoDeviceListening_ShowsTheErrorWithHints ()
	{
		Gui.Connect (window, "127.0.0.2");
		Assert.EndsWith (Hints, Status);

		Gui.Click (window, "button6");
		// Not waiting for handlers catches the interim status while the request is pending; the
		// next Pump waits for the handler to end.
		Assert.True (Gui.Pump (() => Status == "Connecting to device ...", false));
		Assert.True (Gui.Pump (() => Status.EndsWith (Hints)));
	}
}
