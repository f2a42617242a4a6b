namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// Names of the service's OData resources and query arguments.
/// </summary>
public static class CasePacerSchema
{
	/// <summary>
	/// Resource paths, relative to the shard's API host.
	/// </summary>
	public static class Resources
	{
		public const string Appointments = "Appointments";
		public const string AppointmentTypes = "AppointmentTypes";
		public const string AppointmentCustomTypes = "AppointmentCustomTypes";
		public const string AppointmentEvents = "AppointmentEvents";
		public const string AppointmentEventSubTypes = "AppointmentEventSubTypes";
		public const string AppointmentPartyStatuses = "AppointmentPartyStatuses";
	}

	/// <summary>
	/// OData paging arguments: rows to skip, and rows per page.
	/// </summary>
	public static class RequestArguments
	{
		public const string Offset = "$skip";
		public const string Limit = "$top";
	}
}
