// Stand-in for the Wwise audio middleware's key and bank types (CommonLib.Wwise).
// Keys are plain names; banks are only named, nothing is loaded or played.
namespace CommonLib.Wwise
{
	/// <summary>
	/// Names of the Wwise switch groups, states and banks the game sets.
	/// </summary>
	public static class KeyAttribute
	{
		public const string kEmpty = "";
		public const string kStateCommon = "State_Common";
		public const string kStateAffiliationEffect = "State_Affiliation_Effect";
		public const string kULevel = "U_Level";
		public const string kUExport = "U_Export";
	}

	/// <summary>
	/// A sound bank, by name.
	/// </summary>
	public sealed class WwiseBankEntry
	{
		public readonly string name;

		public WwiseBankEntry(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Keeps the switches set and the banks asked for; nothing is played.
	/// </summary>
	public sealed class WwiseManager
	{
		public readonly System.Collections.Generic.Dictionary<string, string> switches = new System.Collections.Generic.Dictionary<string, string>();
		public readonly System.Collections.Generic.List<string> banks = new System.Collections.Generic.List<string>();

		public void set_switch(string group, string switchName, string value)
		{
			switches[group + "/" + switchName] = value;
		}

		public void set_bank_if_new(WwiseBankEntry bank)
		{
			if (!banks.Contains(bank.name))
			{
				banks.Add(bank.name);
			}
		}
	}
}
