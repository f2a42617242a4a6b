/*
 * Appointment record JSON that adds the appointment-type and matter lookup ids to
 * AppointmentBaseJson. Both ids are folded into printing, hashing, equality and copying after the
 * base record's members, so a new property has to be added to all four.
 */
namespace UniversalMigrator.Connectivity.Tornedex;

public record AppointmentJson : UniversalMigrator.Connectivity.DynamicsBase.AppointmentBaseJson
{
    protected override System.Type EqualityContract => typeof(AppointmentJson);

    [System.Text.Json.Serialization.JsonPropertyName("_curo_appointmenttype_value")]
    public string? AppontmentType_Id { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("_curo_matterid_value")]
    public string? Matter_Id { get; init; }

    public override string ToString()
    {
        System.Text.StringBuilder stringBuilder = new();

        stringBuilder.Append("AppointmentJson");
        stringBuilder.Append(" { ");
        if (PrintMembers(stringBuilder))
            stringBuilder.Append(' ');
        stringBuilder.Append('}');

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Writes a comma only when the base printed something, then both ids, and always returns true.
    /// A null string appends nothing, so the output looks like "AppointmentJson { &lt;base&gt;,
    /// AppontmentType_Id = , Matter_Id = 7 }".
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("AppontmentType_Id = ");
        builder.Append(AppontmentType_Id);
        builder.Append(", Matter_Id = ");
        builder.Append(Matter_Id);

        return true;
    }

    /// <summary>
    /// Folds each id into the base hash with the multiplier -1521134295, and a null id hashes to 0.
    /// With both ids null, the result is the base hash multiplied twice, wrapping on overflow in an
    /// unchecked context.
    /// </summary>
    public override int GetHashCode() => (base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(AppontmentType_Id!)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Matter_Id!);

    /// <summary>
    /// The id comparisons run only after base.Equals succeeds, so a null other must be rejected
    /// there before other is dereferenced.
    /// </summary>
    public virtual bool Equals(AppointmentJson? other) => ReferenceEquals(this, other) || base.Equals(other) && AppontmentType_Id == other.AppontmentType_Id && Matter_Id == other.Matter_Id;

    /// <summary>
    /// Used by with-expressions; each added property has to be copied here, or clones would lose
    /// it.
    /// </summary>
    protected AppointmentJson(AppointmentJson original) : base(original)
    {
        AppontmentType_Id = original.AppontmentType_Id;
        Matter_Id = original.Matter_Id;
    }

    public AppointmentJson() { }
}
