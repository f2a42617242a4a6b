namespace UniversalMigrator.Common;

/// <summary>
/// Checks that hold while developing: a failed one stops a debug build, a release build skips it.
/// </summary>
internal static class Diagnostics
{
	[System.Diagnostics.Conditional("DEBUG")]
	public static void Assert(bool Condition) => System.Diagnostics.Debug.Assert(Condition);
}
