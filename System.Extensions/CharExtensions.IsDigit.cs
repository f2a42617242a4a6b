namespace System;

public static class CharExtensions_IsDigit
{
	/// <summary>
	/// Whether the character is a decimal digit, as char.IsDigit says, for use in a call chain.
	/// </summary>
	public static bool IsDigit(this char This) => char.IsDigit(This);
}
