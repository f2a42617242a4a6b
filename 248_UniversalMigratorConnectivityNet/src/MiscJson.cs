/*
 * Holds twelve boolean flags read from JSON under camelCase names. Every flag takes part in
 * equality, hashing, ToString and with-expression copying, but only six reach the debugger
 * display. Since no flag is nullable, a key missing from the payload and a key sent as false
 * produce the same value.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record MiscJson : JsonRecord
{
    /// <summary>
    /// Returns MiscJson so equality can tell it apart from other JsonRecord-derived types whose
    /// base state matches.
    /// </summary>
    protected override Type EqualityContract
    {
        get
        {
            return typeof(MiscJson);
        }
    }

    [JsonPropertyName("approved")]
    public bool Approved { get; init; }

    [JsonPropertyName("archived")]
    public bool Archived { get; init; }

    [JsonPropertyName("autoVersioning")]
    public bool AutoVersioning { get; init; }

    [JsonPropertyName("deleted")]
    public bool Deleted { get; init; }

    [JsonPropertyName("echo")]
    public bool Echo { get; init; }

    [JsonPropertyName("external")]
    public bool External { get; init; }

    [JsonPropertyName("externalUser")]
    public bool ExternalUser { get; init; }

    [JsonPropertyName("favorite")]
    public bool Favorite { get; init; }

    [JsonPropertyName("locked")]
    public bool Locked { get; init; }

    [JsonPropertyName("officialLocked")]
    public bool OfficialLocked { get; init; }

    [JsonPropertyName("queuedForIndexing")]
    public bool QueuedForIndexing { get; init; }

    [JsonPropertyName("signed")]
    public bool Signed { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Sends Approved, Archived, Deleted, Favorite, Locked and Signed to Status.
        // AutoVersioning, Echo, External, ExternalUser, OfficialLocked and QueuedForIndexing are
        // not shown in the display but still count for equality.
        return base.GetDebuggerDisplayBuilder(Builder).Status.IsApproved(Approved).Status.IsArchived(Archived).Status.IsDeleted(Deleted).Status.IsFavorite(Favorite).Status.IsLocked(Locked).Status.IsSigned(Signed);
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(@"MiscJson");
        builder.Append(@" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Appends the base members, then a ", " separator only if the base wrote something, then each
    /// flag as True or False in declaration order. If the base prints nothing, the output reads
    /// "MiscJson { Approved = False, Archived = True, ... }". Returning true makes ToString add a
    /// space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"Approved = ");
        builder.Append(Approved.ToString());
        builder.Append(@", Archived = ");
        builder.Append(Archived.ToString());
        builder.Append(@", AutoVersioning = ");
        builder.Append(AutoVersioning.ToString());
        builder.Append(@", Deleted = ");
        builder.Append(Deleted.ToString());
        builder.Append(@", Echo = ");
        builder.Append(Echo.ToString());
        builder.Append(@", External = ");
        builder.Append(External.ToString());
        builder.Append(@", ExternalUser = ");
        builder.Append(ExternalUser.ToString());
        builder.Append(@", Favorite = ");
        builder.Append(Favorite.ToString());
        builder.Append(@", Locked = ");
        builder.Append(Locked.ToString());
        builder.Append(@", OfficialLocked = ");
        builder.Append(OfficialLocked.ToString());
        builder.Append(@", QueuedForIndexing = ");
        builder.Append(QueuedForIndexing.ToString());
        builder.Append(@", Signed = ");
        builder.Append(Signed.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Chains the base hash through all twelve flags, multiplying the running value by
        // -1521134295 before adding each flag's hash and letting overflow wrap. Because each bool
        // hashes to 1 or 0, position matters: Approved true with Archived false hashes differently
        // from the reverse.
        return (((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Approved)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Archived)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(AutoVersioning)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Deleted)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Echo)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(External)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(ExternalUser)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Favorite)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Locked)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(OfficialLocked)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(QueuedForIndexing)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Signed);
    }

    public virtual bool Equals(MiscJson other)
    {
        // Returns true at once for the same reference, then requires the JsonRecord base check and
        // every flag to match. A single differing flag, including one hidden from the display,
        // makes the records unequal.
        return (object)this == (object)other || (base.Equals((JsonRecord)other) && EqualityComparer<bool>.Default.Equals(Approved, other.Approved) && EqualityComparer<bool>.Default.Equals(Archived, other.Archived) && EqualityComparer<bool>.Default.Equals(AutoVersioning, other.AutoVersioning) && EqualityComparer<bool>.Default.Equals(Deleted, other.Deleted) && EqualityComparer<bool>.Default.Equals(Echo, other.Echo) && EqualityComparer<bool>.Default.Equals(External, other.External) && EqualityComparer<bool>.Default.Equals(ExternalUser, other.ExternalUser) && EqualityComparer<bool>.Default.Equals(Favorite, other.Favorite) && EqualityComparer<bool>.Default.Equals(Locked, other.Locked) && EqualityComparer<bool>.Default.Equals(OfficialLocked, other.OfficialLocked) && EqualityComparer<bool>.Default.Equals(QueuedForIndexing, other.QueuedForIndexing) && EqualityComparer<bool>.Default.Equals(Signed, other.Signed));
    }

    /// <summary>
    /// Copies the base part and then all twelve flags for with-expressions, so x with { Locked =
    /// true } keeps the other eleven flags from x.
    /// </summary>
    protected MiscJson(MiscJson original) : base(original)
    {
        Approved = original.Approved;
        Archived = original.Archived;
        AutoVersioning = original.AutoVersioning;
        Deleted = original.Deleted;
        Echo = original.Echo;
        External = original.External;
        ExternalUser = original.ExternalUser;
        Favorite = original.Favorite;
        Locked = original.Locked;
        OfficialLocked = original.OfficialLocked;
        QueuedForIndexing = original.QueuedForIndexing;
        Signed = original.Signed;
    }

    /// <summary>
    /// Needs no assignments, because every property is a bool that already starts false.
    /// </summary>
    public MiscJson() : base()
    {
    }
}
