/*
 * Turns each row of the tasks query into an immutable record with its matter, assigning user name,
 * professors list, active flag, stage, all-day flag, start and end times, description and creation
 * time. ListAsync passes the query and the private Parser to LegacyParser.ListAsync. Parser picks
 * a context helper for each column by how it is stored: text, comma-separated list, TryParseBoolYN
 * flag, boolean, default date parsing, or date parsing with an explicit format. Equality, hashing
 * and ToString are written out over the backing fields and call the LegacyRecord base first.
 */
namespace UniversalMigrator.Extract.ClinicCases.Legacy;

using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


/// <summary>
/// Row from the <c>tasks</c> table inside the ClinicCases database.
/// </summary>
internal record TaskEntry() : LegacyRecord<long>
{
    /// <summary>
    /// Backing fields for the init-only properties. Equals and GetHashCode read these fields rather
    /// than the properties.
    /// </summary>
    private readonly Nullable<Int64> matterId;
    private readonly String assignedByUserName;
    /// <summary>
    /// Entries may be null. ImmutableArray is a struct whose Equals and GetHashCode work on the
    /// wrapped array instance, not its elements, so this field compares by instance in Equals and
    /// GetHashCode.
    /// </summary>
    private readonly ImmutableArray<String?> professors;
    private readonly Boolean isActive;
    private readonly String stage;
    private readonly Boolean allDay;
    private readonly Nullable<DateTime> dateFrom;
    private readonly Nullable<DateTime> dateTill;
    private readonly String description;
    private readonly Nullable<DateTime> createdAt;
    /// <summary>
    /// Returning the exact type keeps a derived record with the same values from comparing equal to
    /// a TaskEntry.
    /// </summary>
    protected override Type EqualityContract => typeof(TaskEntry);

    public required Nullable<Int64> Matter_Id
    {
        get => this.matterId;
        init => this.matterId = value;
    }

    /// <summary>
    /// Filled from the tasks assigned-to column; see Parser.
    /// </summary>
    public required String AssignedBy_UserName
    {
        get => this.assignedByUserName;
        init => this.assignedByUserName = value;
    }

    public required ImmutableArray<String?> Professors
    {
        get => this.professors;
        init => this.professors = value;
    }

    public required Boolean IsActive
    {
        get => this.isActive;
        init => this.isActive = value;
    }

    /// <summary>
    /// Raw text from the same status column constant that MatterParticipatingUsers turns into its
    /// Enabled flag. Here it is kept unconverted.
    /// </summary>
    public required String Stage
    {
        get => this.stage;
        init => this.stage = value;
    }

    public required Boolean AllDay
    {
        get => this.allDay;
        init => this.allDay = value;
    }

    /// <summary>
    /// Start and end times are read independently, and the code does not check that Date_From comes
    /// before Date_Till.
    /// </summary>
    public required Nullable<DateTime> Date_From
    {
        get => this.dateFrom;
        init => this.dateFrom = value;
    }

    public required Nullable<DateTime> Date_Till
    {
        get => this.dateTill;
        init => this.dateTill = value;
    }

    public required String Description
    {
        get => this.description;
        init => this.description = value;
    }

    public required Nullable<DateTime> Created_At
    {
        get => this.createdAt;
        init => this.createdAt = value;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Description)
            .Data.Add(this.Matter_Id);

    /// <summary>
    /// Builds one record from the current row. Only Created_At is parsed with an explicit format
    /// constant; the start and end columns use the default TryParseDateTime overload. Professors
    /// comes from TryParseCsv as an array, IsActive from TryParseBoolYN and AllDay from
    /// TryParseBool, so the two flags are read by different helpers.
    /// </summary>
    private static TaskEntry Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(LegacyData.CC_Id),
            Matter_Id = Context.TryParseLong(LegacyData.CC_MatterId),
            AssignedBy_UserName = Context.TryParseString(LegacyData.CC_Tasks_AssignedTo, true),
            Professors = Context.TryParseCsv(LegacyData.CC_Tasks_Professors),
            IsActive = Context.TryParseBoolYN(LegacyData.CC_Tasks_Active),
            Stage = Context.TryParseString(LegacyData.CC_Status, true),
            AllDay = Context.TryParseBool(LegacyData.CC_Tasks_AllDay),
            Date_From = Context.TryParseDateTime(LegacyData.CC_Tasks_Start),
            Date_Till = Context.TryParseDateTime(LegacyData.CC_Tasks_End),
            Description = Context.TryParseString(LegacyData.CC_Tasks_Description, true),
            Created_At = Context.TryParseDateTime(LegacyData.CC_Tasks_CreatedAt, LegacyData.CC_Tasks_CreatedAt_Format),
        };

    /// <summary>
    /// Streams every row of the tasks query over the given connection, mapping each row through
    /// Parser. The token is passed on unchanged.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        String query = LegacyData.CC_Tasks_Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Prints member values of the current <see cref="TaskEntry" />
    /// to an output string to be printed, logged or debugged.
    /// </summary>
    /// <returns>Example: <c>Record TaskEntry { Property = Value }</c>.</returns>
    public override String ToString()
    {
        StringBuilder builder = new();
        builder.Append(@"Record ");
        builder.Append(nameof(TaskEntry));
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints member values of the current <see cref="TaskEntry" />
    /// to an output string to be printed, logged or debugged.
    /// </summary>
    /// <returns>Example: <c>Property = Value</c>.</returns>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base printed members, so the list never starts with a
        // separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Matter_Id));
        builder.Append(" = ");
        builder.Append(this.Matter_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(AssignedBy_UserName));
        builder.Append(" = ");
        builder.Append(this.AssignedBy_UserName);
        builder.Append(", ");
        builder.Append(nameof(Professors));
        builder.Append(" = ");
        // ImmutableArray does not override ToString, so this prints the type name rather than the
        // professor names.
        builder.Append(this.Professors.ToString());
        builder.Append(", ");
        builder.Append(nameof(IsActive));
        builder.Append(" = ");
        builder.Append(this.IsActive.ToString());
        builder.Append(", ");
        builder.Append(nameof(Stage));
        builder.Append(" = ");
        builder.Append(this.Stage);
        builder.Append(", ");
        builder.Append(nameof(AllDay));
        builder.Append(" = ");
        builder.Append(this.AllDay.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date_From));
        builder.Append(" = ");
        // Null dates print as empty text because Nullable<DateTime>.ToString returns an empty
        // string, giving for example "Date_Till = ," for a task with no end.
        builder.Append(this.Date_From.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date_Till));
        builder.Append(" = ");
        builder.Append(this.Date_Till.ToString());
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(this.Description);
        builder.Append(", ");
        builder.Append(nameof(Created_At));
        builder.Append(" = ");
        builder.Append(this.Created_At.ToString());
        return true;
    }

    /// <summary>
    /// Folds the base hash with all ten field hashes in declaration order, multiplying by a fixed
    /// constant before each addition. Professors contributes the hash of its wrapped array
    /// instance.
    /// </summary>
    public override Int32 GetHashCode() =>
        (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Nullable<Int64>>.Default.GetHashCode(this.matterId)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.assignedByUserName)) * -1521134295 + EqualityComparer<ImmutableArray<String?>>.Default.GetHashCode(this.professors)) * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.isActive)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.stage)) * -1521134295 + EqualityComparer<Boolean>.Default.GetHashCode(this.allDay)) * -1521134295 + EqualityComparer<Nullable<DateTime>>.Default.GetHashCode(this.dateFrom)) * -1521134295 + EqualityComparer<Nullable<DateTime>>.Default.GetHashCode(this.dateTill)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.description)) * -1521134295 + EqualityComparer<Nullable<DateTime>>.Default.GetHashCode(this.createdAt);

    /// <summary>
    /// True for the same instance, or when the base matches and all ten fields match. Strings are
    /// compared ordinally and case-sensitively, and Professors is compared by its wrapped array
    /// instance.
    /// </summary>
    public virtual Boolean Equals(TaskEntry? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<Nullable<Int64>>.Default.Equals(this.matterId, other.matterId) && EqualityComparer<String>.Default.Equals(this.assignedByUserName, other.assignedByUserName) && EqualityComparer<ImmutableArray<String?>>.Default.Equals(this.professors, other.professors) && EqualityComparer<Boolean>.Default.Equals(this.isActive, other.isActive) && EqualityComparer<String>.Default.Equals(this.stage, other.stage) && EqualityComparer<Boolean>.Default.Equals(this.allDay, other.allDay) && EqualityComparer<Nullable<DateTime>>.Default.Equals(this.dateFrom, other.dateFrom) && EqualityComparer<Nullable<DateTime>>.Default.Equals(this.dateTill, other.dateTill) && EqualityComparer<String>.Default.Equals(this.description, other.description) && EqualityComparer<Nullable<DateTime>>.Default.Equals(this.createdAt, other.createdAt));
}
