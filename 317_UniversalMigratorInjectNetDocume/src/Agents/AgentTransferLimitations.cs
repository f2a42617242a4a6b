namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// What an added user account is given, combined as flags: the account keeps its original user and
/// the service sends its notifications.
/// </summary>
[Flags]
internal enum AgentTransferLimitations
{
	None = 0,
	OriginalUser = 1,
	SendNotifications = 2,
}
