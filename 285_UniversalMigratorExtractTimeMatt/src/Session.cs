using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.TimeMatters;

/// <summary>
/// The errors that the agents of this extractor raise while they convert a row.
/// </summary>
internal static class Session
{
	internal static class Errors
	{
		/// <summary>
		/// Fails the row: a value that the agent has no case for (an activity category that no
		/// category names, an activity type that is neither time nor expense). It never returns; its
		/// type lets it stand where a text is wanted.
		/// </summary>
		[DoesNotReturn]
		public static string UnexpectedValue([CallerMemberName] string Caller = "", [CallerFilePath] string File = "", [CallerLineNumber] int Line = 0)
			=> throw new InvalidOperationException($"Unexpected value in {Caller} ({Path.GetFileName(File)}:{Line}).");
	}
}
