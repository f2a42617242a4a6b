namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts;

public enum CollectionJsonAccountLevel
{
	/// <summary>
	/// Unknown is zero, the default, so an unset account level reads as neither Client nor Matter.
	/// </summary>
	Unknown,
	Client,
	Matter,
	// A level that the extract agents name and the list above lacks.
	MatterTrustBalance,
}
