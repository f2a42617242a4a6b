namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// Accesses the case pacer resource
/// <c>Record</c>.
/// </summary>
public class RecordEndpoint : QueryEndpoint<RecordJson>
{
	/// <summary>
	/// Relative path of the record query resource.
	/// </summary>
	protected override string GetDefaultPath()
		=> @"Record";
}
