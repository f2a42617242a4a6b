/*
 * Factory methods for the report parameters in use. The two include flags are always sent as the
 * string "false".
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public static class ReportRequestParameters
{
	public static ReportRequestParameter Projects_IncludeArchived()
	{
		return new ReportRequestParameter
		{
			key = "projects_include_archived", 
			value = "false"
		};
	}

	/// <summary>
	/// The id is formatted through interpolation, so 42 becomes the value "42".
	/// </summary>
	public static ReportRequestParameter OrganizationId(long Value)
	{
		return new ReportRequestParameter
		{
			key = "organizationID", 
			value = $"{Value}"
		};
	}

	public static ReportRequestParameter Contacts_IncludeOrphaned()
	{
		return new ReportRequestParameter
		{
			key = "contacts_include_orphaned", 
			value = "false"
		};
	}
}
