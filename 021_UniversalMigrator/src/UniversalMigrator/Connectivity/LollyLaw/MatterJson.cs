/*
 * Holds one matter as an immutable record on top of the members of AuditBase<Int64>. It has three
 * arrays of user assignments, an array of contacts, a nested MatterJsonDetail, a name, a title and
 * a status. ToString, PrintMembers, GetHashCode, Equals and the copy constructor all walk these
 * eight members in the same order after calling the base. They must be kept in step when a member
 * is added.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
///     Matter
/// </summary>
public record MatterJson : AuditBase<Int64>
{
    /// <summary>
    ///     Array of attorneys for the matter
    /// </summary>
    public ImmutableArray<MatterJsonUser>? Attorneys { get; init; }

    /// <summary>
    ///     Array of matter assignees
    /// </summary>
    public ImmutableArray<MatterJsonUser>? MatterAssignees { get; init; }

    /// <summary>
    ///     Array of team members
    /// </summary>
    public ImmutableArray<MatterJsonUser>? TeamMembers { get; init; }

    /// <summary>
    ///     Array of matter members
    /// </summary>
    public ImmutableArray<MatterJsonContact>? MatterContacts { get; init; }

    /// <summary>
    ///     Matter details
    /// </summary>
    public MatterJsonDetail? MatterDetail { get; init; }

    /// <summary>
    ///     Name of the matter.
    /// </summary>
    public String? Name { get; init; }

    /// <summary>
    ///     Title of the matter.
    /// </summary>
    public String? Title { get; init; }

    /// <summary>
    ///     Status of the matter.
    /// </summary>
    public MatterJsonStatus? Status { get; init; }

    /// <inheritdoc />
    public override String ToString()
    {
        var __builder = new StringBuilder();
        __builder.Append("MatterJson");
        __builder.Append(" {");
        // PrintMembers returns true unconditionally, so the output always has a space before the
        // closing brace.
        if (PrintMembers(__builder)) __builder.Append(' ');
        __builder.Append('}');
        return __builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // A comma is needed only when the base wrote members of its own, so the two lists join as
        // "..., Attorneys = ...".
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(Attorneys));
        builder.Append(" = ");
        // A nullable array with no value prints as an empty string.
        builder.Append(Attorneys.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterAssignees));
        builder.Append(" = ");
        builder.Append(MatterAssignees.ToString());
        builder.Append(", ");
        builder.Append(nameof(TeamMembers));
        builder.Append(" = ");
        builder.Append(TeamMembers.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterContacts));
        builder.Append(" = ");
        builder.Append(MatterContacts.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterDetail));
        builder.Append(" = ");
        // MatterDetail is appended as an object, which calls MatterJsonDetail.ToString, so its
        // members appear nested, as in "MatterDetail = MatterJsonDetail { ..., CaseTheory = ...
        // }". A null detail appends nothing.
        builder.Append(MatterDetail);
        builder.Append(", ");
        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append(Name);
        builder.Append(", ");
        builder.Append(nameof(Title));
        builder.Append(" = ");
        builder.Append(Title);
        builder.Append(", ");
        builder.Append(nameof(Status));
        builder.Append(" = ");
        // Status is a nullable value, so an absent status prints as an empty string instead of
        // throwing.
        builder.Append(Status.ToString());
        return true;
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
        // Starts from the base hash and folds in all eight members as h * -1521134295 +
        // memberHash. The four arrays contribute the hash of their underlying array reference.
        // MatterDetail contributes its own GetHashCode, so the nested detail's members feed in as
        // well.
        return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<MatterJsonUser>?>.Default.GetHashCode(Attorneys)
        ) * -1521134295 + EqualityComparer<ImmutableArray<MatterJsonUser>?>.Default.GetHashCode(MatterAssignees)) * -1521134295 +
         EqualityComparer<ImmutableArray<MatterJsonUser>?>.Default.GetHashCode(TeamMembers)) * -1521134295 +
        EqualityComparer<ImmutableArray<MatterJsonContact>?>.Default.GetHashCode(MatterContacts)) * -1521134295 +
       EqualityComparer<MatterJsonDetail?>.Default.GetHashCode(MatterDetail)) * -1521134295 +
      EqualityComparer<String?>.Default.GetHashCode(Name)) * -1521134295 +
     EqualityComparer<String?>.Default.GetHashCode(Title)) * -1521134295 +
    EqualityComparer<MatterJsonStatus?>.Default.GetHashCode(Status);
    }

    /// <inheritdoc />
    public virtual Boolean Equals(MatterJson? other)
    {
        // The arrays compare by underlying array reference, so two matters read separately with
        // identical attorney lists are unequal. MatterDetail compares by value through
        // MatterJsonDetail.Equals. Members of other are read only after the base accepts it, so a
        // null argument stops there.
        return ReferenceEquals(this, other)
           || base.Equals(other)
           && EqualityComparer<ImmutableArray<MatterJsonUser>?>.Default.Equals(Attorneys, other.Attorneys)
           && EqualityComparer<ImmutableArray<MatterJsonUser>?>.Default.Equals(MatterAssignees, other.MatterAssignees)
           && EqualityComparer<ImmutableArray<MatterJsonUser>?>.Default.Equals(TeamMembers, other.TeamMembers)
           && EqualityComparer<ImmutableArray<MatterJsonContact>?>.Default.Equals(MatterContacts, other.MatterContacts)
           && EqualityComparer<MatterJsonDetail?>.Default.Equals(MatterDetail, other.MatterDetail)
           && EqualityComparer<String?>.Default.Equals(Name, other.Name)
           && EqualityComparer<String?>.Default.Equals(Title, other.Title)
           && EqualityComparer<MatterJsonStatus?>.Default.Equals(Status, other.Status)
            ;
    }

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(MatterJson);

    /// <inheritdoc />
    [SuppressMessage("ReSharper", "RedundantOverriddenMember")]
    protected MatterJson(MatterJson original)
        : base(original)
    {
        // A `with` copy shares the original's arrays and its MatterDetail instance; changing the
        // nested detail means assigning a new MatterJsonDetail in the initializer.
        Attorneys = original.Attorneys;
        MatterAssignees = original.MatterAssignees;
        TeamMembers = original.TeamMembers;
        MatterContacts = original.MatterContacts;
        MatterDetail = original.MatterDetail;
        Name = original.Name;
        Title = original.Title;
        Status = original.Status;
    }

    /// <inheritdoc />
    public MatterJson()
    {
    }
}
