/*
 * Maps each row of the participating-users query to an immutable record that links a user name to
 * a matter, with an enabled flag and creation and deletion times. ListAsync hands the query and
 * the private Parser to LegacyParser.ListAsync, and Parser fills every required property from the
 * current reader context. Equality, hashing and ToString are written out by hand over the backing
 * fields. Each of them calls the LegacyRecord base first, so base state such as Id takes part in
 * all three.
 */
namespace UniversalMigrator.Extract.ClinicCases.Legacy;

using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


/// <summary>
/// Row from the <c>matter_participating_users</c> table inside the ClinicCases database.
/// </summary>
internal record MatterParticipatingUsers() : LegacyRecord<long>
{
    /// <summary>
    /// Backing fields for the init-only properties below. Equals and GetHashCode read these fields
    /// directly, not the properties.
    /// </summary>
    private readonly Nullable<long> matterId;
    private readonly String userName;
    private readonly Boolean enabled;
    private readonly Nullable<DateTime> createdAt;
    private readonly Nullable<DateTime> deletedAt;
    /// <summary>
    /// Returning the exact type makes record equality treat a derived record with the same values
    /// as unequal to this one.
    /// </summary>
    protected override Type EqualityContract => typeof(MatterParticipatingUsers);

    /// <summary>
    /// Nullable here, so a row without a matter keeps null. ToString then prints it as empty text,
    /// because Nullable&lt;long&gt;.ToString returns an empty string for null.
    /// </summary>
    public required Nullable<Int64> Matter_Id
    {
        get => this.matterId;
        init => this.matterId = value;
    }

    public required String UserName
    {
        get => this.userName;
        init => this.userName = value;
    }

    /// <summary>
    /// Derived in Parser from the status column, not read as a stored boolean.
    /// </summary>
    public required Boolean Enabled
    {
        get => this.enabled;
        init => this.enabled = value;
    }

    public required Nullable<DateTime> Created_At
    {
        get => this.createdAt;
        init => this.createdAt = value;
    }

    public required Nullable<DateTime> Deleted_At
    {
        get => this.deletedAt;
        init => this.deletedAt = value;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.UserName)
            .Data.Add(this.Matter_Id);

    /// <summary>
    /// Builds one record from the current row. Enabled is true only when the status text equals the
    /// enabled constant exactly, since string == is ordinal and case-sensitive; any other status
    /// gives false. Both dates pass through OldIsNull before they are stored.
    /// </summary>
    private static MatterParticipatingUsers Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(LegacyData.CC_Id),
            Matter_Id = Context.TryParseLong(LegacyData.CC_MatterId),
            UserName = Context.TryParseString(LegacyData.CC_MatterParticipatingUsers_Username, true),
            Enabled = Context.TryParseString(LegacyData.CC_Status, true) == LegacyData.CC_MatterParticipatingUsers_Enabled__True,
            Created_At = Context.TryParseDateTime(LegacyData.CC_MatterParticipatingUsers_CreatedAt).OldIsNull(),
            Deleted_At = Context.TryParseDateTime(LegacyData.CC_MatterParticipatingUsers_DeletedAt).OldIsNull(),
        };

    /// <summary>
    /// Streams every row of the participating-users query over the given connection, mapping each
    /// row through Parser. The token is passed on to LegacyParser unchanged.
    /// </summary>
    public static IAsyncEnumerable<MatterParticipatingUsers> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        String query = LegacyData.CC_MatterParticipatingUsers_Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Prints member values of the current <see cref="MatterParticipatingUsers" />
    /// to an output string to be printed, logged or debugged.
    /// </summary>
    /// <returns>Example: <c>Record MatterParticipatingUsers { Property = Value }</c>.</returns>
    public override String ToString()
    {
        StringBuilder builder = new();
        builder.Append(@"Record ");
        builder.Append(nameof(MatterParticipatingUsers));
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // for example "Record MatterParticipatingUsers { ..., Deleted_At = }" when the deletion
        // time is null.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints member values of the current <see cref="MatterParticipatingUsers" />
    /// to an output string to be printed, logged or debugged.
    /// </summary>
    /// <returns>Example: <c>Property = Value</c>.</returns>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base printed something, so the member list never starts
        // with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Matter_Id));
        builder.Append(" = ");
        builder.Append(this.Matter_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(UserName));
        builder.Append(" = ");
        builder.Append(this.UserName);
        builder.Append(", ");
        builder.Append(nameof(Enabled));
        builder.Append(" = ");
        builder.Append(this.Enabled.ToString());
        builder.Append(", ");
        builder.Append(nameof(Created_At));
        builder.Append(" = ");
        builder.Append(this.Created_At.ToString());
        builder.Append(", ");
        builder.Append(nameof(Deleted_At));
        builder.Append(" = ");
        builder.Append(this.Deleted_At.ToString());
        return true;
    }

    /// <summary>
    /// Folds the base hash and each field's hash in declaration order, multiplying the running
    /// value by a fixed constant before adding the next. A field added to the record must be added
    /// here and in Equals, so that equal records still hash alike.
    /// </summary>
    public override Int32 GetHashCode() =>
        ((((base.GetHashCode() * -1521134295 + EqualityComparer<Nullable<Int64>>.Default.GetHashCode(this.matterId)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.userName)) * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.enabled)) * -1521134295 + EqualityComparer<Nullable<DateTime>>.Default.GetHashCode(this.createdAt)) * -1521134295 + EqualityComparer<Nullable<DateTime>>.Default.GetHashCode(this.deletedAt);

    /// <summary>
    /// True for the same instance, or when the base compares equal and all five fields match. The
    /// user name comparison is ordinal and case-sensitive.
    /// </summary>
    public virtual Boolean Equals(MatterParticipatingUsers other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<Nullable<Int64>>.Default.Equals(this.matterId, other.matterId) && EqualityComparer<String>.Default.Equals(this.userName, other.userName) && EqualityComparer<Boolean>.Default.Equals(this.enabled, other.enabled) && EqualityComparer<Nullable<DateTime>>.Default.Equals(this.createdAt, other.createdAt) && EqualityComparer<Nullable<DateTime>>.Default.Equals(this.deletedAt, other.deletedAt));
}
