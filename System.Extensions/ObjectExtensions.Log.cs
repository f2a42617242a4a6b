using System.Diagnostics;

namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// Writes the value, after the message when one is given, to the debug output (a trace of what a
	/// conversion found), and gives the value back.
	/// </summary>
	public static T Log<T>(this T This, string? Message = null)
	{
		Debug.WriteLine(Message is null ? $"{This}" : $"{Message}: {This}");
		return This;
	}
}
