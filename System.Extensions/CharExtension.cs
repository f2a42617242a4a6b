namespace System;

/// <summary>
/// Common characters by name, as text.
/// </summary>
public static class CharExtension
{
	public static class CommonCharacters
	{
		public const string Period = ".";
	}
}
