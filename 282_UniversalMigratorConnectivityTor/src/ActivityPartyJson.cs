namespace UniversalMigrator.Connectivity.Tornedex;

/// <summary>
/// Adds no fields. Equality, hashing and printing all defer to the base record.
/// </summary>
public record ActivityPartyJson : UniversalMigrator.Connectivity.DynamicsBase.ActivityPartyBaseJson
{
    protected override System.Type EqualityContract => typeof(ActivityPartyJson);

    /// <summary>
    /// The party's display name, as the service formats the party lookup.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("_partyid_value@OData.Community.Display.V1.FormattedValue")]
    public string? Party_Name { get; init; }

    /// <summary>
    /// The name given for a party that is not a record of the service (an unresolved address).
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("unresolvedpartyname")]
    public string? Party_Name_External { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("ispartydeleted")]
    public bool? Party_IsDeleted { get; init; }

    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append("ActivityPartyJson");
        stringBuilder.Append(" { ");
        // The space is added only if the base printed members, so an empty record prints as
        // "ActivityPartyJson { }".
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(ActivityPartyJson? other) => ReferenceEquals(this, other) || base.Equals(other);

    protected ActivityPartyJson(ActivityPartyJson original) : base(original) { }

    public ActivityPartyJson() { }
}
