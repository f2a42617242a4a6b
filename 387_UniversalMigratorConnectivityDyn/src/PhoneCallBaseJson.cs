using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Phone call activity record; equality, hashing, printing and copying are written out by hand and
/// must be kept in step with the property list.
/// </summary>
public record PhoneCallBaseJson : ActivityPointerJson
{
    /// <summary>
    /// Gets the priority code of the phone call.
    /// </summary>
    /// <remarks>
    /// Specifies the priority code for a phone call.
    /// </remarks>
    public long PriorityCode { get; init; }

    /// <summary>
    /// The regarding lookup comes as the id value plus an annotation naming the target table.
    /// </summary>
    [JsonPropertyName("_regardingobjectid_value")]
    public string? Regarding_Id { get; init; }

    [JsonPropertyName("_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
    public string? Regarding_Type { get; init; }

    public string? PhoneNumber { get; init; }

    /// <summary>
    /// Gets a value indicating whether the call is outgoing rather than incoming.
    /// </summary>
    /// <remarks>
    /// Read from the CRM <em>directioncode</em> field, where false (the default) denotes an incoming call
    /// and true denotes an outgoing call.
    /// </remarks>
    [JsonPropertyName("directioncode")]
    public bool Outgoing { get; init; }


    #region PropertyMachinery

    /// <inheritdoc />
    protected override System.Type EqualityContract => typeof(PhoneCallBaseJson);

    /// <summary>
    /// Returns a string that represents the current instance of the record.
    /// </summary>
    /// <remarks>
    /// The string representation includes the record type name, followed by the members printed
    /// by the <see cref="PrintMembers" /> method.
    /// </remarks>
    /// <returns>
    /// A string that represents the current instance.
    /// </returns>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(PhoneCallBaseJson));
        sb.Append(" { ");
        // Always true here, since PrintMembers below returns true in every case.
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Appends the values of the properties of the current instance to the specified <see cref="StringBuilder"/>.
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder"/> to which the property values will be appended.</param>
    /// <returns>
    /// Always <c>true</c>, since properties are always printed.
    /// </returns>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma follows the base members only when the base printed any.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("PriorityCode = ");
        builder.Append(PriorityCode.ToString());
        builder.Append(", Regarding_Id = ");
        builder.Append((object?)Regarding_Id);
        builder.Append(", Regarding_Type = ");
        builder.Append((object?)Regarding_Type);
        builder.Append(", PhoneNumber = ");
        builder.Append((object?)PhoneNumber);
        builder.Append(", Outgoing = ");
        // Prints True or False, the Boolean.ToString text.
        builder.Append(Outgoing.ToString());
        return true;
    }

    /// <summary>
    /// Returns the hash code for the current instance.
    /// </summary>
    /// <remarks>
    /// The hash code is computed by combining the hash codes of the instance's base class,
    /// <see cref="PriorityCode" />, <see cref="Regarding_Id" />, <see cref="Regarding_Type" />,
    /// <see cref="PhoneNumber" />, and <see cref="Outgoing" />.
    /// </remarks>
    /// <returns>
    /// A hash code for the current instance.
    /// </returns>
    public override int GetHashCode()
        => HashCode.Combine(
            HashCode.Combine(
                base.GetHashCode(),
                PriorityCode,
                Regarding_Id,
                Regarding_Type
            ),
            PhoneNumber,
            Outgoing
        );

    /// <summary>
    /// Compares two <see cref="PhoneCallBaseJson" /> instances for equality.
    /// </summary>
    /// <remarks>
    /// Two <see cref="PhoneCallBaseJson" /> instances are considered equal if the base class instances are equal
    /// and their <see cref="PriorityCode" />, <see cref="Regarding_Id" />, <see cref="Regarding_Type" />,
    /// <see cref="PhoneNumber" />, and <see cref="Outgoing" /> properties are equal.
    /// </remarks>
    /// <param name="other">
    /// The <see cref="PhoneCallBaseJson" /> instance to compare with the current instance.
    /// </param>
    /// <returns>
    /// true if the current instance is equal to the specified <paramref name="other" /> instance;
    /// otherwise, false.
    /// </returns>
    public virtual bool Equals(PhoneCallBaseJson? other)
        => ((object)this == other || (other is not null && base.Equals(other) && EqualityComparer<long>.Default.Equals(PriorityCode, other.PriorityCode)
            && EqualityComparer<string?>.Default.Equals(Regarding_Id, other.Regarding_Id)
            && EqualityComparer<string?>.Default.Equals(Regarding_Type, other.Regarding_Type)
            && EqualityComparer<string?>.Default.Equals(PhoneNumber, other.PhoneNumber)
            && EqualityComparer<bool>.Default.Equals(Outgoing, other.Outgoing)));

    /// <summary>
    /// Initializes a new instance of the <see cref="PhoneCallBaseJson" /> class that is a copy of another instance,
    /// preserving the state and references of the member fields.
    /// </summary>
    /// <remarks>
    /// Only the member fields <see cref="PriorityCode" />, <see cref="Regarding_Id" />,
    /// <see cref="Regarding_Type" />, <see cref="PhoneNumber" />, and <see cref="Outgoing" /> are copied.
    /// The <see cref="ActivityPointerJson" /> constructor is used to copy the base class members.
    /// </remarks>
    /// <param name="original">
    /// The instance to copy. This parameter cannot be null.
    /// </param>
    protected PhoneCallBaseJson(PhoneCallBaseJson original)
        : base(original)
    {
        // Copies values and references one by one; the base part is copied first through
        // base(original).
        PriorityCode = original.PriorityCode;
        Regarding_Id = original.Regarding_Id;
        Regarding_Type = original.Regarding_Type;
        PhoneNumber = original.PhoneNumber;
        Outgoing = original.Outgoing;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PhoneCallBaseJson" /> class with default values.
    /// </summary>
    public PhoneCallBaseJson() : base()
    {
    }
    #endregion
}
