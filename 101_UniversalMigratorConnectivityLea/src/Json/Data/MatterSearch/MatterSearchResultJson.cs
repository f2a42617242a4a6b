/*
 * Holds one matter search result as an immutable record on top of JsonRecord, with identifiers,
 * descriptions, status flags, dates and an access list. Properties start at empty strings, false,
 * zero, null or an empty list, so a missing field never leaves a string or the list null.
 * Equality, hashing, text output and copying are written out field by field, and each method
 * layers its own fields onto the base record's result. A new property has to be added to Equals,
 * GetHashCode, PrintMembers and the copy constructor together, or equal records could hash
 * differently or `with` copies could lose the value.
 */
using System.Text;
using System.Text.Json;
namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;

public record MatterSearchResultJson : JsonRecord
{
    /// <summary>
    /// Equality is tied to this exact runtime type, so record equality can tell this record apart
    /// from a JsonRecord or a subclass with the same field values.
    /// </summary>
    protected override Type EqualityContract => typeof(MatterSearchResultJson);
    public string MatterId { get; init; } = "";
    public string FirmId { get; init; } = "";
    public string ActingUserId { get; init; } = "";
    public string AssistingUserId { get; init; } = "";
    public string CreditUserId { get; init; } = "";
    public string ResponsibleUserId { get; init; } = "";
    public string FileNumber { get; init; } = "";
    public string CustomDesc { get; init; } = "";
    public string FirstDesc { get; init; } = "";
    public string FirstDescLong { get; init; } = "";
    public string SecondDesc { get; init; } = "";
    /// <summary>
    /// This date is not nullable, so if nothing sets it, it keeps default(DateTimeOffset) rather
    /// than null.
    /// </summary>
    public DateTimeOffset Instructiondate { get; init; }
    public bool IsCurrent { get; init; } = false;
    public bool IsArchived { get; init; } = false;
    public string MatterStatus { get; init; } = "";
    public string StaffInitials { get; init; } = "";
    public string State { get; init; } = "";
    public string MatterType { get; init; } = "";
    public long DeleteCode { get; init; } = 0;
    public bool Accessible { get; init; } = false;
    /// <summary>
    /// These two dates are nullable, and null is their starting value, unlike Instructiondate.
    /// </summary>
    public DateTimeOffset? NotProceedingDate { get; init; } = null;
    public DateTimeOffset? CompletionDate { get; init; } = null;
    /// <summary>
    /// Starts as the shared empty immutable list, so callers can enumerate it without a null check.
    /// </summary>
    public System.Collections.Immutable.ImmutableList<string> Acl { get; init; } = System.Collections.Immutable.ImmutableList<string>.Empty;
    /// <summary>
    /// Extends the base builder instead of replacing it, adding MatterId as the id, the two flags
    /// plus MatterStatus as status, and FirstDescLong as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(MatterId)
        .Status.IsCurrent(IsCurrent)
        .Status.IsArchived(IsArchived)
        .Status.Add(MatterStatus)
        .Data.Add(FirstDescLong)
    ;
    /// <summary>
    /// The text starts with a newline, then the braces wrap whatever PrintMembers writes, for
    /// example "\n{MatterId = 7, ... Acl = ... }".
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(Environment.NewLine);
        Builder.Append("{");
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        var Result = Builder.ToString();
        
        return Result;
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, and a comma with no space separates them from this record's
        // members.
        if (base.PrintMembers(builder))
        {
            builder.Append(",");
        }
        builder.Append("MatterId");
        builder.Append(" = ");
        builder.Append(this.MatterId);
        builder.Append(", ");
        builder.Append("FirmId");
        builder.Append(" = ");
        builder.Append(this.FirmId);
        builder.Append(", ");
        builder.Append("ActingUserId");
        builder.Append(" = ");
        builder.Append(this.ActingUserId);
        builder.Append(", ");
        builder.Append("AssistingUserId");
        builder.Append(" = ");
        builder.Append(this.AssistingUserId);
        builder.Append(", ");
        builder.Append("CreditUserId");
        builder.Append(" = ");
        builder.Append(this.CreditUserId);
        builder.Append(", ");
        builder.Append("ResponsibleUserId");
        builder.Append(" = ");
        builder.Append(this.ResponsibleUserId);
        builder.Append(", ");
        builder.Append("FileNumber");
        builder.Append(" = ");
        builder.Append(this.FileNumber);
        builder.Append(", ");
        builder.Append("CustomDesc");
        builder.Append(" = ");
        builder.Append(this.CustomDesc);
        builder.Append(", ");
        builder.Append("FirstDesc");
        builder.Append(" = ");
        builder.Append(this.FirstDesc);
        builder.Append(", ");
        builder.Append("FirstDescLong");
        builder.Append(" = ");
        builder.Append(this.FirstDescLong);
        builder.Append(", ");
        builder.Append("SecondDesc");
        builder.Append(" = ");
        builder.Append(this.SecondDesc);
        builder.Append(", ");
        builder.Append("Instructiondate");
        builder.Append(" = ");
        // Value-type members go through ToString, so they use the current culture's default
        // format.
        builder.Append(this.Instructiondate.ToString());
        builder.Append(", ");
        builder.Append("IsCurrent");
        builder.Append(" = ");
        builder.Append(this.IsCurrent.ToString());
        builder.Append(", ");
        builder.Append("IsArchived");
        builder.Append(" = ");
        builder.Append(this.IsArchived.ToString());
        builder.Append(", ");
        builder.Append("MatterStatus");
        builder.Append(" = ");
        builder.Append(this.MatterStatus);
        builder.Append(", ");
        builder.Append("StaffInitials");
        builder.Append(" = ");
        builder.Append(this.StaffInitials);
        builder.Append(", ");
        builder.Append("State");
        builder.Append(" = ");
        builder.Append(this.State);
        builder.Append(", ");
        builder.Append("MatterType");
        builder.Append(" = ");
        builder.Append(this.MatterType);
        builder.Append(", ");
        builder.Append("DeleteCode");
        builder.Append(" = ");
        builder.Append(this.DeleteCode.ToString());
        builder.Append(", ");
        builder.Append("Accessible");
        builder.Append(" = ");
        builder.Append(this.Accessible.ToString());
        builder.Append(", ");
        builder.Append("NotProceedingDate");
        builder.Append(" = ");
        // For an empty nullable, ToString gives an empty string, so a null date prints as
        // "NotProceedingDate = " with nothing after it.
        builder.Append(this.NotProceedingDate.ToString());
        builder.Append(", ");
        builder.Append("CompletionDate");
        builder.Append(" = ");
        builder.Append(this.CompletionDate.ToString());
        builder.Append(", ");
        builder.Append("Acl");
        builder.Append(" = ");
        // Acl is passed as an object, so the list's own ToString decides the text, not a join of
        // its entries.
        builder.Append(this.Acl);
        // Returning true tells ToString that members were written, which is why it then adds the
        // space.
        return true;
    }
    public override int GetHashCode()
    {
        // Each step multiplies the running hash by -1521134295 and adds the next field's hash,
        // starting from the base record's hash, so field order changes the result. Field order
        // here matches Equals, so equal records hash the same. Acl goes through the list's default
        // comparer, which for ImmutableList is reference identity, so two lists with the same
        // strings still count as different.
        return
        ((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MatterId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirmId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ActingUserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AssistingUserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CreditUserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ResponsibleUserId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FileNumber)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CustomDesc)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirstDesc)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirstDescLong)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SecondDesc)) * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Instructiondate)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsCurrent)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsArchived)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MatterStatus)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(StaffInitials)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(State)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MatterType)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(DeleteCode)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Accessible)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(NotProceedingDate)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(CompletionDate)) * -1521134295 + EqualityComparer<System.Collections.Immutable.ImmutableList<string>>.Default.GetHashCode(Acl);
    }
    public virtual bool Equals(MatterSearchResultJson? other)
    {
        // The reference check gives a fast true for the same instance. The base comparison has to
        // stay first, because it handles a null other before any of other's members are read.
        // Strings compare by ordinal value. Acl, as in GetHashCode, matches only when both records
        // hold the same list instance.
        var Result =
        (object)this == (object)other ||
        (base.Equals((JsonRecord?)other) &&
        EqualityComparer<string>.Default.Equals(MatterId, other.MatterId) &&
        EqualityComparer<string>.Default.Equals(FirmId, other.FirmId) &&
        EqualityComparer<string>.Default.Equals(ActingUserId, other.ActingUserId) &&
        EqualityComparer<string>.Default.Equals(AssistingUserId, other.AssistingUserId) &&
        EqualityComparer<string>.Default.Equals(CreditUserId, other.CreditUserId) &&
        EqualityComparer<string>.Default.Equals(ResponsibleUserId, other.ResponsibleUserId) &&
        EqualityComparer<string>.Default.Equals(FileNumber, other.FileNumber) &&
        EqualityComparer<string>.Default.Equals(CustomDesc, other.CustomDesc) &&
        EqualityComparer<string>.Default.Equals(FirstDesc, other.FirstDesc) &&
        EqualityComparer<string>.Default.Equals(FirstDescLong, other.FirstDescLong) &&
        EqualityComparer<string>.Default.Equals(SecondDesc, other.SecondDesc) &&
        EqualityComparer<DateTimeOffset>.Default.Equals(Instructiondate, other.Instructiondate) &&
        EqualityComparer<bool>.Default.Equals(IsCurrent, other.IsCurrent) &&
        EqualityComparer<bool>.Default.Equals(IsArchived, other.IsArchived) &&
        EqualityComparer<string>.Default.Equals(MatterStatus, other.MatterStatus) &&
        EqualityComparer<string>.Default.Equals(StaffInitials, other.StaffInitials) &&
        EqualityComparer<string>.Default.Equals(State, other.State) &&
        EqualityComparer<string>.Default.Equals(MatterType, other.MatterType) &&
        EqualityComparer<long>.Default.Equals(DeleteCode, other.DeleteCode) &&
        EqualityComparer<bool>.Default.Equals(Accessible, other.Accessible) &&
        EqualityComparer<DateTimeOffset?>.Default.Equals(NotProceedingDate, other.NotProceedingDate) &&
        EqualityComparer<DateTimeOffset?>.Default.Equals(CompletionDate, other.CompletionDate) &&
        EqualityComparer<System.Collections.Immutable.ImmutableList<string>>.Default.Equals(Acl, other.Acl));
        return Result;
    }
    /// <summary>
    /// Used by `with` expressions. The base copy constructor runs first, then each property is
    /// assigned from the original, so the copy starts equal to it until the `with` initializers
    /// change fields.
    /// </summary>
    protected MatterSearchResultJson(MatterSearchResultJson original) : base(original)
    {
        MatterId = original.MatterId;
        FirmId = original.FirmId;
        ActingUserId = original.ActingUserId;
        AssistingUserId = original.AssistingUserId;
        CreditUserId = original.CreditUserId;
        ResponsibleUserId = original.ResponsibleUserId;
        FileNumber = original.FileNumber;
        CustomDesc = original.CustomDesc;
        FirstDesc = original.FirstDesc;
        FirstDescLong = original.FirstDescLong;
        SecondDesc = original.SecondDesc;
        Instructiondate = original.Instructiondate;
        IsCurrent = original.IsCurrent;
        IsArchived = original.IsArchived;
        MatterStatus = original.MatterStatus;
        StaffInitials = original.StaffInitials;
        State = original.State;
        MatterType = original.MatterType;
        DeleteCode = original.DeleteCode;
        Accessible = original.Accessible;
        NotProceedingDate = original.NotProceedingDate;
        CompletionDate = original.CompletionDate;
        // The copy gets the same list instance, which is immutable, so this keeps copies equal to
        // the original under Equals.
        Acl = original.Acl;
    }
    /// <summary>
    /// Sets the strings and Acl again after the base constructor, giving the same empty values as
    /// the property initializers. Dates, flags and DeleteCode keep their defaults.
    /// </summary>
    public MatterSearchResultJson() : base()
    {
        MatterId = "";
        FirmId = "";
        ActingUserId = "";
        AssistingUserId = "";
        CreditUserId = "";
        ResponsibleUserId = "";
        FileNumber = "";
        CustomDesc = "";
        FirstDesc = "";
        FirstDescLong = "";
        SecondDesc = "";
        MatterStatus = "";
        StaffInitials = "";
        State = "";
        MatterType = "";
        Acl = System.Collections.Immutable.ImmutableList<string>.Empty;
    }
}
