using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.LexWorkplace.Agents
{
	/// <summary>
	/// The texts that stand for a missing name.
	/// </summary>
	internal static class Constants
	{
		public const string unknown = "Unknown";
	}

	/// <summary>
	/// The subject of a note whose source gives it no name.
	/// </summary>
	internal static class AgentCulture
	{
		public const string Unspecified_DocumentName = "Untitled";
	}

	/// <summary>
	/// The folders that a matter's items are filed in.
	/// </summary>
	internal static class MatterPacketFolders
	{
		public const string Emails = "Emails";
	}

	/// <summary>
	/// The error that a folder met twice under one path gives (only the first is extracted).
	/// </summary>
	internal static class ErrorMessages
	{
		public const string Duplicate_Directory = "Another folder has the same path; only the first one is extracted.";
	}

	/// <summary>
	/// Throws for a missing argument, naming it.
	/// </summary>
	internal static class ParameterNullException
	{
		public static void ThrowIfNull([System.Diagnostics.CodeAnalysis.NotNull] object? Argument, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(Argument))] string? Name = null) =>
			ArgumentNullException.ThrowIfNull(Argument, Name);
	}
}

namespace UniversalMigrator.Extract.LexWorkplace
{
	/// <summary>
	/// What the telemetry tells of the running program; each part is null when it cannot be read.
	/// </summary>
	internal static class Runtime
	{
		public static string BuildTarget() => System.Diagnostics.Build.IsDebug ? "Debug" : "Release";

		public static string? TryGetCurrentPath()
		{
			try { return Environment.ProcessPath ?? AppContext.BaseDirectory; }
			catch (Exception Error) { Error.Ignore(); return null; }
		}

		public static string? TryGetCurrentOS()
		{
			try { return RuntimeInformation.OSDescription; }
			catch (Exception Error) { Error.Ignore(); return null; }
		}
	}
}

namespace UniversalMigrator.Extract.LexWorkplace.Test
{
	/// <summary>
	/// The name given to a record whose source gives it none.
	/// </summary>
	internal sealed class EnvironmentVariables
	{
		public static EnvironmentVariables Instance { get; } = new();

		public string IdentifierUnnamed => "Unnamed";
	}
}
