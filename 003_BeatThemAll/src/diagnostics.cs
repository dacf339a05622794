namespace Common
{
	/// <summary>
	/// Development log and date checks.
	/// </summary>
	public static class diagnostics
	{
		public static void log(string text)
		{
			System.Console.WriteLine(text);
		}

		/// <summary>
		/// Christmas eggs are shown in December only.
		/// </summary>
		public static bool is_not_xmas()
		{
			return System.DateTime.Now.Month != 12;
		}
	}
}
