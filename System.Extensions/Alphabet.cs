namespace System;

/// <summary>
/// Sets of characters: single letters to look for in a text, and the characters random names are
/// made of.
/// </summary>
public static class Alphabet
{
	public static class Letters
	{
		public const string A = "A";
	}

	public static class Alphanumeric
	{
		/// <summary>
		/// Letters of both cases, digits and the underscore.
		/// </summary>
		public static class Underscore
		{
			private const string Characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_";

			public static string RandomString(int Length) => Random.Shared.GetString(Characters, Length);
		}
	}
}
