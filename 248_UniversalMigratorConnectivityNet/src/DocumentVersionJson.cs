/*
 * Models one version entry from a JSON payload as thirteen properties bound by camelCase names.
 * The timestamps are kept as raw strings and are not parsed into dates. Equality and the hash
 * cover every property in the same order, ToString lists them all, and the debugger display uses
 * only a subset. A with-expression copies all thirteen through the protected copy constructor.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record DocumentVersionJson : JsonRecord
{
    protected override Type EqualityContract
    {
        get
        {
            return typeof(DocumentVersionJson);
        }
    }

    /// <summary>
    /// Created and Modified are compared and hashed as plain strings, so two different spellings of
    /// the same instant count as different values.
    /// </summary>
    [JsonPropertyName("created")]
    public string Created { get; init; }

    [JsonPropertyName("createdBy")]
    public string CreatedBy { get; init; }

    [JsonPropertyName("deliveryRevoked")]
    public bool DeliveryRevoked { get; init; }

    [JsonPropertyName("description")]
    public string Description { get; init; }

    [JsonPropertyName("extension")]
    public string Extension { get; init; }

    [JsonPropertyName("isLatest")]
    public bool IsLatest { get; init; }

    [JsonPropertyName("locked")]
    public bool Locked { get; init; }

    [JsonPropertyName("modified")]
    public string Modified { get; init; }

    [JsonPropertyName("modifiedBy")]
    public string ModifiedBy { get; init; }

    [JsonPropertyName("number")]
    public long Number { get; init; }

    [JsonPropertyName("official")]
    public bool Official { get; init; }

    [JsonPropertyName("verName")]
    public string VerName { get; init; }

    [JsonPropertyName("versionLabel")]
    public string VersionLabel { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Routes Number to Id, four text fields to Data as one collection, and three flags to
        // Status, where Official feeds IsApproved and IsLatest feeds IsCurrent. Created,
        // CreatedBy, DeliveryRevoked, Modified and ModifiedBy are not part of the display.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Number).Data.Add([Description, Extension, VerName, VersionLabel]).Status.IsLocked(Locked).Status.IsApproved(Official).Status.IsCurrent(IsLatest);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(@"DocumentVersionJson");
        builder.Append(@" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes every property after any base members, adding ", " only if the base wrote something.
    /// A null string appends nothing, so an unset Description prints as "Description = ", and bools
    /// print as True or False. Returning true tells ToString to add a space before the closing
    /// brace.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"Created = ");
        builder.Append((object)(Created));
        builder.Append(@", CreatedBy = ");
        builder.Append((object)(CreatedBy));
        builder.Append(@", DeliveryRevoked = ");
        builder.Append(DeliveryRevoked.ToString());
        builder.Append(@", Description = ");
        builder.Append((object)(Description));
        builder.Append(@", Extension = ");
        builder.Append((object)(Extension));
        builder.Append(@", IsLatest = ");
        builder.Append(IsLatest.ToString());
        builder.Append(@", Locked = ");
        builder.Append(Locked.ToString());
        builder.Append(@", Modified = ");
        builder.Append((object)(Modified));
        builder.Append(@", ModifiedBy = ");
        builder.Append((object)(ModifiedBy));
        builder.Append(@", Number = ");
        builder.Append(Number.ToString());
        builder.Append(@", Official = ");
        builder.Append(Official.ToString());
        builder.Append(@", VerName = ");
        builder.Append((object)(VerName));
        builder.Append(@", VersionLabel = ");
        builder.Append((object)(VersionLabel));
        return true;
    }

    public override int GetHashCode()
    {
        // Starts from the base hash and, in declaration order, multiplies the running value by
        // -1521134295 and then adds the next property's hash, letting int overflow wrap. Every
        // property compared in Equals is also hashed here, which keeps equal records at equal
        // hashes, so a new property must be added to both.
        return ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Created)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CreatedBy)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DeliveryRevoked)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Extension)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsLatest)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Locked)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Modified)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ModifiedBy)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Number)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Official)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VerName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VersionLabel);
    }

    public virtual bool Equals(DocumentVersionJson other)
    {
        // Returns true at once for the same reference. Otherwise the base JsonRecord part must
        // match before any of other's properties are read, so a null other has to be rejected by
        // that base check. Strings use the default comparer, which is ordinal and case-sensitive.
        return (object)this == (object)other || (base.Equals((JsonRecord)other) && EqualityComparer<string>.Default.Equals(Created, other.Created) && EqualityComparer<string>.Default.Equals(CreatedBy, other.CreatedBy) && EqualityComparer<bool>.Default.Equals(DeliveryRevoked, other.DeliveryRevoked) && EqualityComparer<string>.Default.Equals(Description, other.Description) && EqualityComparer<string>.Default.Equals(Extension, other.Extension) && EqualityComparer<bool>.Default.Equals(IsLatest, other.IsLatest) && EqualityComparer<bool>.Default.Equals(Locked, other.Locked) && EqualityComparer<string>.Default.Equals(Modified, other.Modified) && EqualityComparer<string>.Default.Equals(ModifiedBy, other.ModifiedBy) && EqualityComparer<long>.Default.Equals(Number, other.Number) && EqualityComparer<bool>.Default.Equals(Official, other.Official) && EqualityComparer<string>.Default.Equals(VerName, other.VerName) && EqualityComparer<string>.Default.Equals(VersionLabel, other.VersionLabel));
    }

    /// <summary>
    /// Runs for with-expressions. The base part is copied first, then each property is assigned
    /// from original, so a property left out of this list would be lost in the copy.
    /// </summary>
    protected DocumentVersionJson(DocumentVersionJson original) : base(original)
    {
        Created = original.Created;
        CreatedBy = original.CreatedBy;
        DeliveryRevoked = original.DeliveryRevoked;
        Description = original.Description;
        Extension = original.Extension;
        IsLatest = original.IsLatest;
        Locked = original.Locked;
        Modified = original.Modified;
        ModifiedBy = original.ModifiedBy;
        Number = original.Number;
        Official = original.Official;
        VerName = original.VerName;
        VersionLabel = original.VersionLabel;
    }

    /// <summary>
    /// Leaves all eight string properties null behind the null-forgiving cast. Code reading a
    /// record built without them, or from JSON lacking those keys, must therefore expect null
    /// despite the non-nullable type. The bools start false and Number starts at 0.
    /// </summary>
    public DocumentVersionJson() : base()
    {
        Created = (string)(null!);
        CreatedBy = (string)(null!);
        Description = (string)(null!);
        Extension = (string)(null!);
        Modified = (string)(null!);
        ModifiedBy = (string)(null!);
        VerName = (string)(null!);
        VersionLabel = (string)(null!);
    }
}
