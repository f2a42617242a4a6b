/*
 * Holds one time entry with init-only properties, so values are fixed once construction, an object
 * initializer, a with-expression or deserialization is done. Two properties are tied to JSON names
 * beginning with "$", and FeeId is exposed as the entry's identifier through the IHasId<string>
 * interface. It also writes out by hand the record members for printing, hashing, equality and
 * copying. Each of these calls the non-generic JsonRecord base first and then covers the same
 * twenty-two properties in the same order. Any property added here must be added to all of them,
 * or two different instances will compare or print alike, or a copy will drop the value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record class TimeActivityJson
    : JsonRecord,
      IHasId<string>,
      ISbSyncValue
{
    /// <summary>
    /// Reports this exact type, so equality code following the record pattern can keep this type
    /// apart from other types derived from JsonRecord.
    /// </summary>
    protected override Type EqualityContract
        => typeof(TimeActivityJson);

    /// <summary>
    /// Explicit interface implementation: Id can be read only through an IHasId&lt;string&gt;
    /// reference, and it always returns FeeId. Code that keys entries by Id therefore treats two
    /// entries with the same FeeId as the same item.
    /// </summary>
    string IHasId<string>.Id => FeeId;

    /// <summary>
    /// System.Text.Json reads and writes this property under the JSON name "$type" instead of
    /// "JsonType".
    /// </summary>
    [JsonPropertyName("$type")]
    public string JsonType { get; init; }
    public string MatterId { get; init; }
    public string Notes { get; init; }
    public string CreatedByUserId { get; init; }
    public string InvoiceId { get; init; }
    public long FeeDate { get; init; }
    public double Duration { get; init; }
    public long FeeType { get; init; }
    public bool Waived { get; init; }
    public string FeeVersionId { get; init; }
    public string FeeActivityId { get; init; }
    public string UtbmsActivityCode { get; init; }
    public string UtbmsTaskCode { get; init; }
    public string Description { get; init; }
    /// <summary>
    /// Nullable, so a missing or null value stays distinct from false. Equals treats null and false
    /// as different.
    /// </summary>
    public bool? IsBillable { get; init; }
    public long Rate { get; init; }
    public string FeeEarnerStaffId { get; init; }
    public bool IsDeleted { get; init; }
    public string FeeId { get; init; }
    public decimal Amount { get; init; }
    /// <summary>
    /// DateTime equality compares only ticks, so two timestamps with the same ticks but different
    /// DateTimeKind count as equal in Equals and GetHashCode.
    /// </summary>
    public DateTime CreatedTimeStamp { get; init; }

    /// <summary>
    /// Tied to the JSON name "$sbSyncValue". It is also the SbSyncValue member that ISbSyncValue
    /// callers read.
    /// </summary>
    [JsonPropertyName("$sbSyncValue")]
    public string SbSyncValue { get; init; }

    /// <summary>
    /// Produces text of the form "TimeActivityJson { &lt;base members&gt;, JsonType = ..., ... }".
    /// PrintMembers always returns true, so the space before the closing brace is always added.
    /// </summary>
    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append("TimeActivityJson { ");
        if (PrintMembers(Result))
            Result.Append(' ');
        Result.Append('}');

        return Result.ToString();
    }

    /// <summary>
    /// Writes the base members first and adds ", " only if the base wrote something. Null strings
    /// add nothing after their label. Amount, Duration and CreatedTimeStamp are formatted with the
    /// current culture.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("JsonType = ");
        builder.Append(JsonType);
        builder.Append(", MatterId = ");
        builder.Append(MatterId);
        builder.Append(", Notes = ");
        builder.Append(Notes);
        builder.Append(", CreatedByUserId = ");
        builder.Append(CreatedByUserId);
        builder.Append(", InvoiceId = ");
        builder.Append(InvoiceId);
        builder.Append(", FeeDate = ");
        builder.Append(FeeDate.ToString());
        builder.Append(", Duration = ");
        builder.Append(Duration.ToString());
        builder.Append(", FeeType = ");
        builder.Append(FeeType.ToString());
        builder.Append(", Waived = ");
        builder.Append(Waived.ToString());
        builder.Append(", FeeVersionId = ");
        builder.Append(FeeVersionId);
        builder.Append(", FeeActivityId = ");
        builder.Append(FeeActivityId);
        builder.Append(", UtbmsActivityCode = ");
        builder.Append(UtbmsActivityCode);
        builder.Append(", UtbmsTaskCode = ");
        builder.Append(UtbmsTaskCode);
        builder.Append(", Description = ");
        builder.Append(Description);
        builder.Append(", IsBillable = ");
        // A Nullable<bool> with no value gives an empty string from ToString, so a null IsBillable
        // prints as "IsBillable = " with nothing after it.
        builder.Append(IsBillable.ToString());
        builder.Append(", Rate = ");
        builder.Append(Rate.ToString());
        builder.Append(", FeeEarnerStaffId = ");
        builder.Append(FeeEarnerStaffId);
        builder.Append(", IsDeleted = ");
        builder.Append(IsDeleted.ToString());
        builder.Append(", FeeId = ");
        builder.Append(FeeId);
        builder.Append(", Amount = ");
        builder.Append(Amount.ToString());
        builder.Append(", CreatedTimeStamp = ");
        builder.Append(CreatedTimeStamp.ToString());
        builder.Append(", SbSyncValue = ");
        builder.Append(SbSyncValue);
        return true;
    }

    /// <summary>
    /// Folds each property into the base hash by multiplying the running value by Factor and adding
    /// the member's hash. For example, starting from base hash b, two steps give (b*Factor +
    /// h(JsonType))*Factor + h(MatterId). Every member that Equals compares is included, so equal
    /// instances always hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        const int Factor = -1521134295;
        var Hash = base.GetHashCode();
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(JsonType);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(MatterId);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(Notes);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(CreatedByUserId);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(InvoiceId);
        Hash = Hash * Factor + EqualityComparer<long>.Default.GetHashCode(FeeDate);
        Hash = Hash * Factor + EqualityComparer<double>.Default.GetHashCode(Duration);
        Hash = Hash * Factor + EqualityComparer<long>.Default.GetHashCode(FeeType);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(Waived);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(FeeVersionId);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(FeeActivityId);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(UtbmsActivityCode);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(UtbmsTaskCode);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(Description);
        Hash = Hash * Factor + EqualityComparer<bool?>.Default.GetHashCode(IsBillable);
        Hash = Hash * Factor + EqualityComparer<long>.Default.GetHashCode(Rate);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(FeeEarnerStaffId);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(IsDeleted);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(FeeId);
        Hash = Hash * Factor + EqualityComparer<decimal>.Default.GetHashCode(Amount);
        Hash = Hash * Factor + EqualityComparer<DateTime>.Default.GetHashCode(CreatedTimeStamp);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(SbSyncValue);
        return Hash;
    }

    /// <summary>
    /// Returns true at once for the same reference. Otherwise it needs base equality and then each
    /// property to match, checked in the hashing order and stopping at the first difference. Amount
    /// uses decimal equality, so 10m equals 10.00m.
    /// </summary>
    public virtual bool Equals(TimeActivityJson other)
        => ((object)this == other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(JsonType, other.JsonType)
            && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId)
            && EqualityComparer<string>.Default.Equals(Notes, other.Notes)
            && EqualityComparer<string>.Default.Equals(CreatedByUserId, other.CreatedByUserId)
            && EqualityComparer<string>.Default.Equals(InvoiceId, other.InvoiceId)
            && EqualityComparer<long>.Default.Equals(FeeDate, other.FeeDate)
            && EqualityComparer<double>.Default.Equals(Duration, other.Duration)
            && EqualityComparer<long>.Default.Equals(FeeType, other.FeeType)
            && EqualityComparer<bool>.Default.Equals(Waived, other.Waived)
            && EqualityComparer<string>.Default.Equals(FeeVersionId, other.FeeVersionId)
            && EqualityComparer<string>.Default.Equals(FeeActivityId, other.FeeActivityId)
            && EqualityComparer<string>.Default.Equals(UtbmsActivityCode, other.UtbmsActivityCode)
            && EqualityComparer<string>.Default.Equals(UtbmsTaskCode, other.UtbmsTaskCode)
            && EqualityComparer<string>.Default.Equals(Description, other.Description)
            && EqualityComparer<bool?>.Default.Equals(IsBillable, other.IsBillable)
            && EqualityComparer<long>.Default.Equals(Rate, other.Rate)
            && EqualityComparer<string>.Default.Equals(FeeEarnerStaffId, other.FeeEarnerStaffId)
            && EqualityComparer<bool>.Default.Equals(IsDeleted, other.IsDeleted)
            && EqualityComparer<string>.Default.Equals(FeeId, other.FeeId)
            && EqualityComparer<decimal>.Default.Equals(Amount, other.Amount)
            && EqualityComparer<DateTime>.Default.Equals(CreatedTimeStamp, other.CreatedTimeStamp)
            && EqualityComparer<string>.Default.Equals(SbSyncValue, other.SbSyncValue)
            );

    /// <summary>
    /// Used by with-expressions. Being a constructor, it may assign the init-only properties, and
    /// it copies the base state before each property value.
    /// </summary>
    protected TimeActivityJson(TimeActivityJson original)
        : base(original)
    {
        JsonType = original.JsonType;
        MatterId = original.MatterId;
        Notes = original.Notes;
        CreatedByUserId = original.CreatedByUserId;
        InvoiceId = original.InvoiceId;
        FeeDate = original.FeeDate;
        Duration = original.Duration;
        FeeType = original.FeeType;
        Waived = original.Waived;
        FeeVersionId = original.FeeVersionId;
        FeeActivityId = original.FeeActivityId;
        UtbmsActivityCode = original.UtbmsActivityCode;
        UtbmsTaskCode = original.UtbmsTaskCode;
        Description = original.Description;
        IsBillable = original.IsBillable;
        Rate = original.Rate;
        FeeEarnerStaffId = original.FeeEarnerStaffId;
        IsDeleted = original.IsDeleted;
        FeeId = original.FeeId;
        Amount = original.Amount;
        CreatedTimeStamp = original.CreatedTimeStamp;
        SbSyncValue = original.SbSyncValue;
    }

    /// <summary>
    /// Needed because declaring the copy constructor removes the compiler's default constructor. It
    /// creates an empty instance that object initializers or a deserializer can fill through the
    /// init accessors.
    /// </summary>
    public TimeActivityJson() { }
}
