namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// Accesses the case pacer resource
/// <c>RecordFolder</c>.
/// </summary>
public class RecordFolderEndpoint : QueryEndpoint<RecordFolderJson>
{
	/// <summary>
	/// Relative path of the record folder query resource.
	/// </summary>
	protected override string GetDefaultPath()
		=> @"RecordFolder";
}
