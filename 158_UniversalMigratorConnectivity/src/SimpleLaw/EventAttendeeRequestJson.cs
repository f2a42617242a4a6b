/*
 * Holds the three string values that link an attendee to an event, and turns them into request
 * content. GetNextContent adds ParentId, ParentType and AttendeeId to the base content, each keyed
 * by its member name. ToString, PrintMembers, GetHashCode, Equals and the copy constructor work
 * through the same three properties after deferring to BaseRequestJson, so all of them must change
 * together when a property is added.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record EventAttendeeRequestJson : BaseRequestJson, IEquatable<EventAttendeeRequestJson>
{
    /// <summary>
    /// Event ID attendee is in
    /// </summary>
    public Optional<string> ParentId
    {
        // Like the other two properties, this one can be set only in a constructor, an object
        // initializer or a with expression.
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// Event
    /// </summary>
    public Optional<string> ParentType
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// Contact or user
    /// </summary>
    public Optional<string> AttendeeId
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(EventAttendeeRequestJson);

    /// <summary>
    /// All three values are strings, so they are added without a converter. Content from the base
    /// is extended when present; when the base returns null, a new ExpandoObject is used.
    /// </summary>
    protected override ExpandoObject? GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
        .AddProperty(ParentId, nameof(ParentId))
        .AddProperty(ParentType, nameof(ParentType))
        .AddProperty(AttendeeId, nameof(AttendeeId));

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(EventAttendeeRequestJson));
        builder.Append(" {");
        // With no base members the text reads "EventAttendeeRequestJson { ParentId = ...,
        // ParentType = ..., AttendeeId = ... }". PrintMembers always returns true, so the space
        // before the closing brace is always written.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(ParentId)} = ");
        builder.Append(ParentId);
        builder.Append($", {nameof(ParentType)} = ");
        builder.Append(ParentType);
        builder.Append($", {nameof(AttendeeId)} = ");
        builder.Append(AttendeeId);
        return true;
    }

    /// <summary>
    /// The base hash is folded in first, then each property in declaration order, with wrapping
    /// arithmetic. Equal records get equal hashes only while this method and Equals compare the
    /// same properties.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode =
                base.GetHashCode() * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(ParentId);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(ParentType);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(AttendeeId);
            return hashCode;
        }
    }

    /// <inheritdoc />
    public virtual bool Equals(EventAttendeeRequestJson? other) =>
        ReferenceEquals(this, other)
        || base.Equals(other)
        && EqualityComparer<Optional<string>>.Default.Equals(ParentId, other.ParentId)
        && EqualityComparer<Optional<string>>.Default.Equals(ParentType, other.ParentType)
        && EqualityComparer<Optional<string>>.Default.Equals(AttendeeId, other.AttendeeId);

    /// <inheritdoc />
    protected EventAttendeeRequestJson(EventAttendeeRequestJson original)
        : base(original)
    {
        // These assignments run after base(original), and with expressions reach them through the
        // record's clone. Any property left out here would fall back to its initializer in the
        // copy.
        ParentId = original.ParentId;
        ParentType = original.ParentType;
        AttendeeId = original.AttendeeId;
    }

    /// <summary>
    /// Initializes a new <see cref="EventAttendeeRequestJson"/> instance.
    /// </summary>
    public EventAttendeeRequestJson() { }
}
