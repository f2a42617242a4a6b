namespace System;

public static partial class FormatExtensions_AsHexSummary
{
	/// <summary>
	/// The bytes as upper-case hex digits, e.g. [0x0A, 0xFF] gives "0AFF"; no bytes give null.
	/// </summary>
	public static string? AsHexString(this FormatValue<byte[]?> This) => This.Value is { } Value ? Convert.ToHexString(Value) : null;
}
