namespace MonoWebControl
{
	/// <summary>
	/// The device's reply: item is the JSON text of the list of commands it carried out.
	/// </summary>
	public class Device
	{
		public string item;
	}
}
