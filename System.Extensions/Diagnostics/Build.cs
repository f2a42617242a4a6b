namespace System.Diagnostics;

/// <summary>
/// How this build was compiled.
/// </summary>
public static class Build
{
	public static bool IsDebug =>
#if DEBUG
		true;
#else
		false;
#endif
}
