/*
 * Extends the environment-id request with an optional version number.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record DocumentDownloadRequest : EnvRequest {

	public long? VersionId { get; init; }

	/// <summary>
	/// Shows VersionId as a postfix after the base display output.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(VersionId);
}
