namespace UniversalMigrator.Extract.HubSpot.Agents;


/// <summary>
/// The prefixes that the agents put before a source id to make a record id in the store. Each
/// prefix is the name of the record's own type, as other modules write Frame.PrefixId("TypeName", Id).
/// </summary>
internal static class ExtractPrefixIds
{
	public const string Call = nameof( Call );
	public const string Communication = nameof( Communication );
	public const string Email = nameof( Email );
	public const string Meeting = nameof( Meeting );
	public const string Note = nameof( Note );
	public const string PostalMail = nameof( PostalMail );
	public const string Task = nameof( Task );
	public const string Ticket = nameof( Ticket );
	public const string Company = nameof( Company );
	public const string Person = nameof( Person );
	public const string Deal = nameof( Deal );
	public const string DealType = nameof( DealType );
	public const string DealStage = nameof( DealStage );
	public const string User = nameof( User );
	public const string Owner = nameof( Owner );
}


/// <summary>
/// The value the agents put in place of a missing text.
/// </summary>
internal static class DefaultValues
{
	public const string None = "";
}


/// <summary>
/// The platform that a contact's Twitter handle is filed under: the store's value for that network.
/// </summary>
internal static class SocialPackets
{
	public static string TwitterPlatform => UniversalMigrator.Storage.SocialAddressPacketPlatforms.X;
}
