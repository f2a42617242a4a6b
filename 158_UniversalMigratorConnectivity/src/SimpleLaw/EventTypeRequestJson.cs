/*
 * Holds an event type as four optional strings and turns them into request content. GetNextContent
 * adds ParentType, ReferenceCode, Subject and Description to the base content, each keyed by its
 * member name and with no converter. The hand-written ToString, PrintMembers, GetHashCode, Equals
 * and copy constructor all go over the same four properties after the base record, so adding a
 * property means updating every one of them. The record is declared partial, so other partial
 * declarations of it may add members.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public partial record EventTypeRequestJson : BaseRequestJson, IEquatable<EventTypeRequestJson>
{
    /// <summary>
    /// Indicates the type of event.
    /// </summary>
    public Optional<string> ParentType
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// This value is sent in the content under the key "ReferenceCode", because the key is taken
    /// from nameof.
    /// </summary>
    public Optional<string> ReferenceCode
    {
        get;
        init => field = value;
    } = new Optional<string>();

    public Optional<string> Subject
    {
        get;
        init => field = value;
    } = new Optional<string>();

    public Optional<string> Description
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(EventTypeRequestJson);

    /// <summary>
    /// Extends the base content, or a new ExpandoObject when the base returns null. The four
    /// strings are added in declaration order, and that order matches PrintMembers and GetHashCode.
    /// </summary>
    protected override ExpandoObject? GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
        .AddProperty(ParentType, nameof(ParentType))
        .AddProperty(ReferenceCode, nameof(ReferenceCode))
        .AddProperty(Subject, nameof(Subject))
        .AddProperty(Description, nameof(Description));

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(EventTypeRequestJson));
        builder.Append(" {");
        // A space is always written before the closing brace, because this PrintMembers returns
        // true even when the base printed nothing.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma after base members is written only when the base reports that it printed
        // something, which keeps the list free of a leading separator.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(ParentType)} = ");
        builder.Append(ParentType);
        builder.Append($", {nameof(ReferenceCode)} = ");
        builder.Append(ReferenceCode);
        builder.Append($", {nameof(Subject)} = ");
        builder.Append(Subject);
        builder.Append($", {nameof(Description)} = ");
        builder.Append(Description);
        return true;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The multiply-then-add chain runs unchecked, so overflow wraps. Because each running
            // value is multiplied before the next hash is added, swapping the values of Subject
            // and Description generally gives a different hash.
            var hashCode =
                base.GetHashCode() * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(ParentType);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(ReferenceCode);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Subject);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Description);
            return hashCode;
        }
    }

    /// <inheritdoc />
    public virtual bool Equals(EventTypeRequestJson? other) =>
        ReferenceEquals(this, other)
        || base.Equals(other)
        && EqualityComparer<Optional<string>>.Default.Equals(ParentType, other.ParentType)
        && EqualityComparer<Optional<string>>.Default.Equals(ReferenceCode, other.ReferenceCode)
        && EqualityComparer<Optional<string>>.Default.Equals(Subject, other.Subject)
        && EqualityComparer<Optional<string>>.Default.Equals(Description, other.Description);

    /// <inheritdoc />
    protected EventTypeRequestJson(EventTypeRequestJson original)
        : base(original)
    {
        // Copies every property after base(original) has copied the base state. With expressions
        // depend on this to carry all four values into the clone.
        ParentType = original.ParentType;
        ReferenceCode = original.ReferenceCode;
        Subject = original.Subject;
        Description = original.Description;
    }

    /// <summary>
    /// Initializes a new <see cref="EventTypeRequestJson"/> instance.
    /// </summary>
    public EventTypeRequestJson() { }
}
