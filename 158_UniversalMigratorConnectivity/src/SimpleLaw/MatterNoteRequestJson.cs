/*
 * Holds a note attached to a matter and turns it into request content. The note has three strings
 * that identify the matter, a NotePermissions value, an optional date that may be null, and a
 * subject and description. GetNextContent adds all seven to the base content, keyed by member
 * name. Note_Permissions is converted through RequestJson.EnumConverter<NotePermissions>, and
 * Note_Date through RequestJson.UtcDateTimeConverter; both are passed the extra true argument.
 * ToString, PrintMembers, GetHashCode, Equals and the copy constructor cover the same seven
 * properties after BaseRequestJson, so a new property must be added to each.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record MatterNoteRequestJson : BaseRequestJson, IEquatable<MatterNoteRequestJson>
{
    /// <summary>
    /// The ID of the matter the note is related to.
    /// </summary>
    public Optional<string> Matter_Id
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// The name of the matter the note is related to.
    /// </summary>
    public Optional<string> Matter_Name
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// The code of the matter the note is related to.
    /// </summary>
    public Optional<string> Matter_Code
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// Whether the note is visible to everyone, or just the people in the matter
    /// </summary>
    public Optional<NotePermissions> Note_Permissions
    {
        get;
        init => field = value;
    } = new Optional<NotePermissions>();

    /// <summary>
    /// The inner type is a nullable DateTimeOffset, so the Optional can carry a null date. Equality
    /// and hashing compare it through
    /// EqualityComparer&lt;Optional&lt;DateTimeOffset?&gt;&gt;.Default, like the other properties.
    /// </summary>
    public Optional<DateTimeOffset?> Note_Date
    {
        get;
        init => field = value;
    } = new Optional<DateTimeOffset?>();

    /// <summary>
    /// This value has no converter and is sent under the key "Note_Subject", taken from nameof.
    /// </summary>
    public Optional<string> Note_Subject
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <summary>
    /// This value is sent as it is under the key "Note_Description".
    /// </summary>
    public Optional<string> Note_Description
    {
        get;
        init => field = value;
    } = new Optional<string>();

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(MatterNoteRequestJson);

    /// <summary>
    /// Starts from the base content, or a new ExpandoObject when the base returns null, and adds
    /// the properties in declaration order. Only Note_Permissions and Note_Date pass through
    /// converters; every key is the member name, including the underscore, for example "Matter_Id".
    /// </summary>
    protected override ExpandoObject? GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
        .AddProperty(Matter_Id, nameof(Matter_Id))
        .AddProperty(Matter_Name, nameof(Matter_Name))
        .AddProperty(Matter_Code, nameof(Matter_Code))
        .AddProperty(Note_Permissions, nameof(Note_Permissions), RequestJson.EnumConverter<NotePermissions>.Convert, true)
        .AddProperty(Note_Date, nameof(Note_Date), RequestJson.UtcDateTimeConverter, true)
        .AddProperty(Note_Subject, nameof(Note_Subject))
        .AddProperty(Note_Description, nameof(Note_Description));

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(MatterNoteRequestJson));
        builder.Append(" {");
        // Produces "MatterNoteRequestJson { ... }". A space always comes before the closing brace,
        // because PrintMembers always returns true.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only if the base printed members. After that the seven
        // properties follow in declaration order, each as "Name = value".
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(Matter_Id)} = ");
        builder.Append(Matter_Id);
        builder.Append($", {nameof(Matter_Name)} = ");
        builder.Append(Matter_Name);
        builder.Append($", {nameof(Matter_Code)} = ");
        builder.Append(Matter_Code);
        builder.Append($", {nameof(Note_Permissions)} = ");
        builder.Append(Note_Permissions);
        builder.Append($", {nameof(Note_Date)} = ");
        builder.Append(Note_Date);
        builder.Append($", {nameof(Note_Subject)} = ");
        builder.Append(Note_Subject);
        builder.Append($", {nameof(Note_Description)} = ");
        builder.Append(Note_Description);
        return true;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // All seven property hashes are folded in after the base hash, in declaration order,
            // with wrapping arithmetic under unchecked. The set of properties must match Equals so
            // that equal notes get equal hashes.
            var hashCode =
                base.GetHashCode() * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Matter_Id);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Matter_Name);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Matter_Code);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<NotePermissions>>.Default.GetHashCode(Note_Permissions);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<DateTimeOffset?>>.Default.GetHashCode(Note_Date);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Note_Subject);
            hashCode =
                hashCode * -1521134295
                + EqualityComparer<Optional<string>>.Default.GetHashCode(Note_Description);
            return hashCode;
        }
    }

    /// <inheritdoc />
    public virtual bool Equals(MatterNoteRequestJson? other) =>
        ReferenceEquals(this, other)
        || base.Equals(other)
        && EqualityComparer<Optional<string>>.Default.Equals(Matter_Id, other.Matter_Id)
        && EqualityComparer<Optional<string>>.Default.Equals(Matter_Name, other.Matter_Name)
        && EqualityComparer<Optional<string>>.Default.Equals(Matter_Code, other.Matter_Code)
        && EqualityComparer<Optional<NotePermissions>>.Default.Equals(
            Note_Permissions,
            other.Note_Permissions
        )
        && EqualityComparer<Optional<DateTimeOffset?>>.Default.Equals(Note_Date, other.Note_Date)
        && EqualityComparer<Optional<string>>.Default.Equals(Note_Subject, other.Note_Subject)
        && EqualityComparer<Optional<string>>.Default.Equals(
            Note_Description,
            other.Note_Description
        );

    /// <inheritdoc />
    protected MatterNoteRequestJson(MatterNoteRequestJson original)
        : base(original)
    {
        // With expressions reach this constructor through the record's clone, after base(original)
        // has copied the base state. Every one of the seven properties must be copied here, or the
        // clone keeps that property's default Optional.
        Matter_Id = original.Matter_Id;
        Matter_Name = original.Matter_Name;
        Matter_Code = original.Matter_Code;
        Note_Permissions = original.Note_Permissions;
        Note_Date = original.Note_Date;
        Note_Subject = original.Note_Subject;
        Note_Description = original.Note_Description;
    }

    /// <summary>
    /// Initializes a new <see cref="MatterNoteRequestJson"/> instance.
    /// </summary>
    public MatterNoteRequestJson() { }
}
