namespace UniversalMigrator.Connectivity.Advologix.Api;

/// <summary>
/// The object (table) whose picklist a cache reads, named after the picklist.
/// </summary>
public static class ApiTableNameSmartColumn
{
	public const string Matter = EndpointTables.Matter;
	public const string Note = EndpointTables.Note;
	public const string Task = EndpointTables.Task;
	public const string EmailMessage_Status = EndpointTables.EmailMessage;
	public const string EmailMessageRelation_Type = EndpointTables.EmailMessageRelation;
}

/// <summary>
/// The picklist field a cache reads, by the name of the value it shows.
/// </summary>
public static class ApiLookupItemSmartColumn
{
	public const string Matter_Status_DisplayName = EndpointTablePicklists.Matter_Status;
	public const string Matter_Stage_DisplayName = EndpointTablePicklists.Matter_Stage;
	public const string Matter_Type_DisplayName = EndpointTablePicklists.Matter_Type;
	public const string Note_Type_DisplayName = EndpointTablePicklists.Note_Type;
	public const string Task_Priority_DisplayName = EndpointTablePicklists.Task_Priority;
	public const string Task_Status_DisplayName = EndpointTablePicklists.Task_Status;
	public const string Task_Type_Description_DisplayName = EndpointTablePicklists.Task_Type1;
	public const string Task_Type_SubType_DisplayName = EndpointTablePicklists.Task_Type2;
	public const string EmailMessage_Status_DisplayName = EndpointTablePicklists.EmailMessage_Status;
	public const string EmailMessageRelation_Type_DisplayName = EndpointTablePicklists.EmailMessageRelation_Type;
}
