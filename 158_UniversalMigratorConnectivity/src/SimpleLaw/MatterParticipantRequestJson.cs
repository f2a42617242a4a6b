/*
 * Holds the link between a matter, a participant and that participant's role as three optional
 * strings, and turns it into request content. GetNextContent adds them to the base content under
 * the keys "MatterId", "ParticipantId" and "Role". These keys come from nameof and so have no
 * underscores. The hand-written ToString, PrintMembers, GetHashCode, Equals and copy constructor
 * cover the same three properties after the base record.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record MatterParticipantRequestJson : BaseRequestJson, IEquatable<MatterParticipantRequestJson>
{
    /// <summary>
    /// The key in the content is "MatterId", which is not the same as the "Matter_Id" key written
    /// by MatterNoteRequestJson.
    /// </summary>
    public Optional<string> MatterId
    {
        get;
        init => field = value;
    } = new Optional<string>();

    public Optional<string> ParticipantId
    {
        get;
        init => field = value;
    } = new Optional<string>();

    public Optional<string> Role
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(MatterParticipantRequestJson);

    /// <summary>
    /// Extends the base content, or a new ExpandoObject when the base returns null, with the three
    /// strings in declaration order and no converters.
    /// </summary>
    protected override ExpandoObject? GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
        .AddProperty(MatterId, nameof(MatterId))
        .AddProperty(ParticipantId, nameof(ParticipantId))
        .AddProperty(Role, nameof(Role));

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(MatterParticipantRequestJson));
        builder.Append(" {");
        // PrintMembers always returns true, so the space before the closing brace is always
        // written.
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
        builder.Append($"{nameof(MatterId)} = ");
        builder.Append(MatterId);
        builder.Append($", {nameof(ParticipantId)} = ");
        builder.Append(ParticipantId);
        builder.Append($", {nameof(Role)} = ");
        builder.Append(Role);
        return true;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The base hash comes first, then each of the three property hashes, multiplied and
            // added in order with overflow allowed to wrap.
            var hashCode =
                base.GetHashCode() * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(MatterId);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(ParticipantId);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Role);
            return hashCode;
        }
    }

    /// <inheritdoc />
    public virtual bool Equals(MatterParticipantRequestJson? other) =>
        ReferenceEquals(this, other)
        || base.Equals(other)
        && EqualityComparer<Optional<string>>.Default.Equals(MatterId, other.MatterId)
        && EqualityComparer<Optional<string>>.Default.Equals(ParticipantId, other.ParticipantId)
        && EqualityComparer<Optional<string>>.Default.Equals(Role, other.Role);

    /// <inheritdoc />
    protected MatterParticipantRequestJson(MatterParticipantRequestJson original)
        : base(original)
    {
        // Copies the three properties after base(original) has copied the base state, so with
        // expressions carry every value into the clone.
        MatterId = original.MatterId;
        ParticipantId = original.ParticipantId;
        Role = original.Role;
    }

    /// <summary>
    /// Initializes a new <see cref="MatterParticipantRequestJson"/> instance.
    /// </summary>
    public MatterParticipantRequestJson() { }
}
