namespace System;

/// <summary>
/// Values the files take in with using static, e.g. Empty.
/// </summary>
public static partial class TyperefExtensions_Typeref
{
	public const string Empty = "";
}
