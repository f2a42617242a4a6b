/*
 * Immutable record for a task entry on top of AuditBase<long>. It holds references to a contact, a
 * matter, an assigned user and a completing user, plus a name, note, status, a notes flag and
 * optional due and completion dates. GetDebuggerDisplayBuilder adds only the name and status to
 * the base summary, while ToString lists every property. Equality and hashing take the base part
 * first, then all ten properties in declaration order. The copy constructor backs `with`
 * expressions.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record TaskEntryJson 
    : AuditBase<long>
    , IEquatable<TaskEntryJson>
{
    protected override Type EqualityContract => typeof(TaskEntryJson);

    /// <summary>
    /// Each of the four references is compared and hashed through IdReferenceJson&lt;long&gt;'s own
    /// equality.
    /// </summary>
    public IdReferenceJson<long> Contact { get; init; }

    public IdReferenceJson<long> Matter { get; init; }

    public IdReferenceJson<long> AssignedToUser { get; init; }

    public IdReferenceJson<long> CompletedByUser { get; init; }

    public string Name { get; init; }

    public string Note { get; init; }

    public TaskEntryJsonStatus Status { get; init; }

    public bool HasNotes { get; init; }

    /// <summary>
    /// Null when no date is set. DateTimeOffset equality compares the UTC instant, so 10:00+02:00
    /// equals 08:00+00:00 even though the offsets differ.
    /// </summary>
    public DateTimeOffset? DueDate { get; init; }

    public DateTimeOffset? CompletedDate { get; init; }

    /// <summary>
    /// The base builder is filled first; then Name goes into its Data section and Status into its
    /// Status section. Each Add returns an object exposing the next section, which is what lets the
    /// chain continue.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Status.Add(Status);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(TaskEntryJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(Contact));
        builder.Append(" = ");
        builder.Append((object) Contact);
        builder.Append(", ");
        builder.Append(nameof(Matter));
        builder.Append(" = ");
        builder.Append((object) Matter);
        builder.Append(", ");
        builder.Append(nameof(AssignedToUser));
        builder.Append(" = ");
        builder.Append((object) AssignedToUser);
        builder.Append(", ");
        builder.Append(nameof(CompletedByUser));
        builder.Append(" = ");
        builder.Append((object) CompletedByUser);
        builder.Append(", ");
        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append((object) Name);
        builder.Append(", ");
        builder.Append(nameof(Note));
        builder.Append(" = ");
        builder.Append((object) Note);
        builder.Append(", ");
        builder.Append(nameof(Status));
        builder.Append(" = ");
        builder.Append(Status.ToString());
        builder.Append(", ");
        builder.Append(nameof(HasNotes));
        builder.Append(" = ");
        builder.Append(HasNotes.ToString());
        builder.Append(", ");
        builder.Append(nameof(DueDate));
        builder.Append(" = ");
        // Null dates print as empty text through Nullable.ToString. Dates that are set format with
        // the current culture, so the same task prints differently on different machines.
        builder.Append(DueDate.ToString());
        builder.Append(", ");
        builder.Append(nameof(CompletedDate));
        builder.Append(" = ");
        builder.Append(CompletedDate.ToString());
        return true;
    }

    /// <summary>
    /// The ten properties fold in order after the base hash, using the same multiply-and-add step.
    /// HasNotes adds 1 when true, and null strings and null dates add 0. DateTimeOffset hashes on
    /// the UTC instant, so one moment written with different offsets hashes alike.
    /// </summary>
    public override int GetHashCode() => (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode(Contact)) * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode(Matter)) * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode(AssignedToUser)) * -1521134295 + EqualityComparer<IdReferenceJson<long>>.Default.GetHashCode(CompletedByUser)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Note)) * -1521134295 + EqualityComparer<TaskEntryJsonStatus>.Default.GetHashCode(Status)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(HasNotes)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(DueDate)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(CompletedDate);

    public virtual bool Equals(TaskEntryJson? other)
    {
        if ((object) this == (object) other)
            return true;
        // The && chain stops at the first mismatch: base part, then references, then strings,
        // status, flag and dates.
        return base.Equals(other) && EqualityComparer<IdReferenceJson<long>>.Default.Equals(Contact, other.Contact) && EqualityComparer<IdReferenceJson<long>>.Default.Equals(Matter, other.Matter) && EqualityComparer<IdReferenceJson<long>>.Default.Equals(AssignedToUser, other.AssignedToUser) && EqualityComparer<IdReferenceJson<long>>.Default.Equals(CompletedByUser, other.CompletedByUser) && EqualityComparer<string>.Default.Equals(Name, other.Name) && EqualityComparer<string>.Default.Equals(Note, other.Note) && EqualityComparer<TaskEntryJsonStatus>.Default.Equals(Status, other.Status) && EqualityComparer<bool>.Default.Equals(HasNotes, other.HasNotes) && EqualityComparer<DateTimeOffset?>.Default.Equals(DueDate, other.DueDate) && EqualityComparer<DateTimeOffset?>.Default.Equals(CompletedDate, other.CompletedDate);
    }

    /// <summary>
    /// Shallow copy for `with`: the four IdReferenceJson&lt;long&gt; instances are shared with the
    /// original rather than duplicated.
    /// </summary>
    protected TaskEntryJson(TaskEntryJson original)
            : base(original)
    {
        Contact = original.Contact;
        Matter = original.Matter;
        AssignedToUser = original.AssignedToUser;
        CompletedByUser = original.CompletedByUser;
        Name = original.Name;
        Note = original.Note;
        Status = original.Status;
        HasNotes = original.HasNotes;
        DueDate = original.DueDate;
        CompletedDate = original.CompletedDate;
    }

    public TaskEntryJson()
    {
    }
}
