namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// One party of an activity (sender, recipient, attendee…): the activity it belongs to, the record it
/// points at and the address it used.
/// </summary>
public record ActivityPartyBaseJson : JsonBase
{
	[JsonPropertyName("activitypartyid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	[JsonPropertyName("_activityid_value")]
	public string? Activity_Id { get; init; }

	[JsonPropertyName("_partyid_value")]
	public string? Party_Id { get; init; }

	[JsonPropertyName("_partyid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Party_Type { get; init; }

	[JsonPropertyName("addressused")]
	public string? Party_Address { get; init; }

	/// <summary>
	/// The party's role as the service numbers it (see <see cref="ActivityPartyJsonRole"/>).
	/// </summary>
	[JsonPropertyName("participationtypemask")]
	public long? Party_Role { get; init; }
}
