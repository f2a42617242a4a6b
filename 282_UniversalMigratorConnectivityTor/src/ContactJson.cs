/*
 * Contact record JSON that adds several Curo_ fields and a referred-by lookup to ContactBaseJson.
 * Each added property takes part in ToString, hashing, equality and the copy constructor, always
 * after the base record's members. A property added later must therefore be added to all four, or
 * clones and comparisons would silently ignore it.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public record ContactJson : UniversalMigrator.Connectivity.DynamicsBase.ContactBaseJson
{
    protected override System.Type EqualityContract => typeof(ContactJson);

    /// <summary>
    /// Has no JsonPropertyName, so the JSON name for this and the next four properties comes from
    /// the property name under whatever serializer options are in use.
    /// </summary>
    public string? Curo_ClientNumber { get; init; }

    public string? Curo_Ssn { get; init; }

    public string? Curo_Ein { get; init; }

    public string? Curo_EmployerName { get; init; }

    public System.DateTime? Curo_DoD { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("_curo_referredbyid_value")]
    public string? Curo_ReferredBy_Id { get; init; }

    /// <summary>
    /// The referred-by lookup's table name, read from the annotation the service attaches to the
    /// same _curo_referredbyid_value lookup.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("_curo_referredbyid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Curo_ReferredBy_Type { get; init; }

    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new();

        stringBuilder.Append("ContactJson");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Always returns true after writing every added property in full, including Curo_Ssn and
    /// Curo_Ein. A null string appends nothing, so a missing value shows as "Curo_Ssn = ,".
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Curo_ClientNumber = ");
        builder.Append(Curo_ClientNumber);
        builder.Append(", Curo_Ssn = ");
        builder.Append(Curo_Ssn);
        builder.Append(", Curo_Ein = ");
        builder.Append(Curo_Ein);
        builder.Append(", Curo_EmployerName = ");
        builder.Append(Curo_EmployerName);
        builder.Append(", Curo_DoD = ");
        // Nullable DateTime's ToString gives an empty string when there is no value and otherwise
        // uses the current culture's format, so the text can differ between machines.
        builder.Append(Curo_DoD.ToString());
        builder.Append(", Curo_ReferredBy_Id = ");
        builder.Append(Curo_ReferredBy_Id);
        builder.Append(", Curo_ReferredBy_Type = ");
        builder.Append(Curo_ReferredBy_Type);

        return true;
    }

    /// <summary>
    /// Each step multiplies the running hash by -1521134295 and adds the next property's hash in
    /// declaration order. Null values contribute 0, and overflow wraps in an unchecked context.
    /// </summary>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Curo_ClientNumber!)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Curo_Ssn!)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Curo_Ein!)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Curo_EmployerName!)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.DateTime?>.Default.GetHashCode(Curo_DoD!)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Curo_ReferredBy_Id!)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Curo_ReferredBy_Type!);

    /// <summary>
    /// Curo_DoD uses lifted DateTime equality, so two nulls are equal and non-null values compare
    /// ticks without regard to Kind.
    /// </summary>
    public virtual bool Equals(ContactJson? other) => ReferenceEquals(this, other) || base.Equals(other) && Curo_ClientNumber == other.Curo_ClientNumber && Curo_Ssn == other.Curo_Ssn && Curo_Ein == other.Curo_Ein && Curo_EmployerName == other.Curo_EmployerName
        && Curo_DoD == other.Curo_DoD && Curo_ReferredBy_Id == other.Curo_ReferredBy_Id && Curo_ReferredBy_Type == other.Curo_ReferredBy_Type;

    /// <summary>
    /// Used by with-expressions, so each added property is copied here after the base copy.
    /// </summary>
    protected ContactJson(ContactJson original) : base(original)
    {
        Curo_ClientNumber = original.Curo_ClientNumber;
        Curo_Ssn = original.Curo_Ssn;
        Curo_Ein = original.Curo_Ein;
        Curo_EmployerName = original.Curo_EmployerName;
        Curo_DoD = original.Curo_DoD;
        Curo_ReferredBy_Id = original.Curo_ReferredBy_Id;
        Curo_ReferredBy_Type = original.Curo_ReferredBy_Type;
    }

    public ContactJson() { }
}
