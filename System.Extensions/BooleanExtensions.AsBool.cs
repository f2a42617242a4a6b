namespace System;

public static class BooleanExtensions_AsBool
{
	extension(bool This)
	{
		/// <summary>
		/// The flag as display text, "True" or "False".
		/// </summary>
		public string AsBool => This ? bool.TrueString : bool.FalseString;
	}
}
