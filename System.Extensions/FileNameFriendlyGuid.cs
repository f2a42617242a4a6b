namespace System;

/// <summary>
/// New guids as text that is safe in a file name: 32 hex digits, without braces or hyphens.
/// </summary>
public static class FileNameFriendlyGuid
{
	public static string Generate() => Guid.NewGuid().ToString("N");
}
