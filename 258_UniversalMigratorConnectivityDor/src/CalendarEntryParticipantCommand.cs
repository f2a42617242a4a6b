/*
 * Carries the optional attendee type and DordelioId for a calendar entry participant and turns
 * them into dynamic content for the serializer. GetNextContent builds on the base content with one
 * AddCustom per field, both checked against the same field set. PrintMembers, GetHashCode and
 * Equals extend the base results over the same two fields, in the same order.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CalendarEntryParticipantCommand : JsonCommandBase
{
    /// <summary>
    /// Both fields start as a new Optional and are readonly, so they change only during
    /// construction, object initialization or a with-expression.
    /// </summary>
    private readonly Optional<string> _attendeeType = new();
    private readonly Optional<string> _dordelioId = new();

    /// <summary>Initializes a new instance of the CalendarEntryParticipantCommand class.</summary>
    public CalendarEntryParticipantCommand()
    {
    }

    /// <summary>Copy constructor.</summary>
    protected CalendarEntryParticipantCommand(CalendarEntryParticipantCommand original)
        : base(original)
    {
        // A with-expression copies through this constructor, so a new field must be copied here as
        // well.
        this._attendeeType = original._attendeeType;
        this._dordelioId = original._dordelioId;
    }

    /// <summary>Gets the AttendeeType.</summary>
    public Optional<string> AttendeeType
    {
        get => this._attendeeType;
        init => this._attendeeType = value;
    }

    /// <summary>Gets the DordelioId.</summary>
    public Optional<string> DordelioId
    {
        get => this._dordelioId;
        init => this._dordelioId = value;
    }

    /// <summary>Method invoked by serializer to obtain item to serialize.</summary>
    protected override ExpandoObject GetNextContent()
    {
        ImmutableHashSet<string> set = JsonFields.CalendarEntryParticipantJson;
        // The base content comes first and each AddCustom returns the object the next call works
        // on, so the attendee type is added before the id.
        return base.GetNextContent()
            .AddCustom(this._attendeeType, set, CalendarEntryParticipantCommandJsonContext.AttendeeTypePersistentData)
            .AddCustom(this._dordelioId, set, CalendarEntryParticipantCommandJsonContext.DordelioIdPersistentData);
    }

    /// <summary>Returns the string representation of this instance.</summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(CalendarEntryParticipantCommandJsonContext.CalendarEntryParticipantCommand).Append(µ.OpenBrace);
        // PrintMembers always returns true, so a space is always written before the closing brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>Generate a human-readable version of the record.</summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma and space are written only when the base printed members.
        if (base.PrintMembers(builder))
            builder.Append(µ.Comma).Append(µ.Space);
        builder.Append(CalendarEntryParticipantCommandJsonContext.AttendeeType).Append(µ.EqualSign).Append(this.AttendeeType);
        builder.Append(µ.Comma).Append(µ.Space).Append(CalendarEntryParticipantCommandJsonContext.DordelioId).Append(µ.EqualSign).Append(this.DordelioId);
        return true;
    }

    /// <summary>Returns the hash code for this instance.</summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = base.GetHashCode();
            // With a base hash of 1 and an attendee type hash of 2, the running value becomes
            // -1521134293. Later steps may overflow, and the unchecked block makes them wrap.
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._attendeeType);
            hashCode = (hashCode * -1521134295) + EqualityComparer<Optional<string>>.Default.GetHashCode(this._dordelioId);
            return hashCode;
        }
    }

    /// <summary>Equality check to determine if the passed instance is identical to this instance.</summary>
    public virtual bool Equals(CalendarEntryParticipantCommand? other)
    {
        // The two field comparisons run only after base.Equals(other) returns true, so other is
        // dereferenced only once the base accepts it.
        return ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<Optional<string>>.Default.Equals(this._attendeeType, other._attendeeType)
            && EqualityComparer<Optional<string>>.Default.Equals(this._dordelioId, other._dordelioId));
    }

    /// <summary>Gets the actual instance type to support equality.</summary>
    protected override Type EqualityContract =>
        typeof(CalendarEntryParticipantCommand);
}
