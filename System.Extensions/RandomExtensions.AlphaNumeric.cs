namespace System;

public static class RandomExtensions_AlphaNumeric
{
	private const string Characters = "abcdefghijklmnopqrstuvwxyz0123456789";

	extension(Random)
	{
		/// <summary>
		/// A new random text of Length letters and digits, different on each call.
		/// </summary>
		public static string AlphaNumeric(int Length = 16) => new(Random.Shared.GetItems<char>(Characters, Length));
	}
}
