namespace UniversalMigrator.Connectivity.Tornedex;

/// <summary>
/// Adds no fields. Equality, hashing and printing all defer to the base record.
/// </summary>
public record ActivityPartyJson : UniversalMigrator.Connectivity.DynamicsBase.ActivityPartyBaseJson
{
    protected override System.Type EqualityContract => typeof(ActivityPartyJson);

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
