namespace System;

/// <summary>
/// Standard Base64 text for bytes and strings (UTF-8).
/// </summary>
public static class Base64Encoding
{
	public static string EncodeBytesAsString(byte[] Value) => Convert.ToBase64String(Value);

	public static byte[] DecodeStringAsBytes(string Value) => Convert.FromBase64String(Value);

	public static string EncodeStringAsString(string Value) => EncodeBytesAsString(Text.Encoding.UTF8.GetBytes(Value));
}
