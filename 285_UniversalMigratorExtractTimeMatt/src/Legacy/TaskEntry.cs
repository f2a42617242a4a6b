/*
 * Loads task rows from the legacy database. ListAsync builds one SELECT over the activity entry
 * table, joins it through WHERE conditions to companion, generic, recurrence, address, phone and
 * code tables, and hands the query and Parser to LegacyParser.ListAsync. Parser turns each row
 * into a TaskEntry by calling the context's column helpers. Id, Codes and CustomValuesByColumn are
 * set there but belong to ExtendableRecord. The rest defines the debugger display, text form, hash
 * and equality over the eleven properties declared here.
 */
using System.Collections.Immutable;
using System.Text;
using static UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields.EntitySchemas;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;
using static Language;

/// <summary>
/// Extends ExtendableRecord, which carries the inherited Id, Codes and custom-field values.
/// </summary>
record TaskEntry: ExtendableRecord
{
    /// <summary>
    /// Due date read from the activity date column. It is nullable, so a missing date stays without
    /// a value.
    /// </summary>
    required public DateTime? Date_Due_Local { get; init; }
    required public string? ContactId { get; init; }
    required public string? MatterId { get; init; }
    /// <summary>
    /// Set from the assign column by Primary_Staff_Initials. As an ImmutableArray it takes part in
    /// equality by array reference, not by contents.
    /// </summary>
    required public ImmutableArray<string> AssignedTo_Primary_Staff_Initials { get; init; }
    required public string? Created_By_User_UserName { get; init; }
    required public string? Subject { get; init; } 
    required public string? Description { get; init; } 
    /// <summary>
    /// Both flags are plain bool, so the parse helpers must turn any absent or unreadable value
    /// into true or false.
    /// </summary>
    required public bool IsComplete { get; init; }
    required public bool Archived { get; init; }
    required public DateTime? Created_At_Local { get; init; }
    required public DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// Adds Subject after whatever the base display builder already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(Subject);
    }

    /// <summary>
    /// Builds one entry from the current row. Each column constant names the field it is read from.
    /// The created and updated times pass through OldIsNull, unlike User, which keeps the raw
    /// result. IsComplete and Archived are read by the names o_completed and
    /// o_archived. The query emits c_activity_entry__hold_until_date_exists under the
    /// alias o_archived, so the parser and the select list must agree on which name is read.
    /// </summary>
    static TaskEntry Parser(DataReaderParserContext Context) => new TaskEntry {
        Id = Context.TmId(c_activity_entry__pkey),
        ContactId = Context.TmContactId(c_activity_entry__client_pkey),
        MatterId = Context.TmMatterId(c_activity_entry__matter_pkey),
        Subject = Context.TmDescription(c_activity_entry__eventname),
        Description = Context.TmMemo(c_activity_entry__memo),
        AssignedTo_Primary_Staff_Initials = Context.Primary_Staff_Initials(c_activity_entry__assign),
        Date_Due_Local = Context.TmDate(c_activity_entry__activity_date),
        IsComplete = Context.TryParseBoolYN(o_completed),
        Archived = Context.TmArchived(o_archived),
        Created_By_User_UserName = Context.TmCreatedBy_User_Login(c_activity_entry__createdbyid),
        Codes = Context.TmCCode(c_ccode_header_ccode_ccode),
        CustomValuesByColumn = Context.CustomFields(EntitySchemas.TaskEntry.CustomFields),
        Created_At_Local = Context.TmCreatedAt(c_activity_entry__createdate, c_activity_entry__createtime).OldIsNull(),
        Updated_At_Local = Context.TmUpdatedAt(c_activity_entry__updatedate, c_activity_entry__updatetime).OldIsNull(),
    };

    /// <summary>
    /// Schema is inserted right after the column list and is followed by a comma and more tables.
    /// It therefore has to supply the opening of the FROM clause, so that ", table, ..." can follow
    /// it.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
    {
        // Column list for the SELECT. The AS clauses rename source columns to the o_ and f_ names,
        // and the reader looks those names up by alias rather than by their table columns.
        var schema =
            $"{c_activity_entry__pkey}, " +
            $"{c_activity_entry__client_pkey}, " +
            $"{c_activity_entry__matter_pkey}, " +
            $"{c_activity_entry__assign}, " +
            $"{c_activity_entry__createdbyid}, " +
            $"{c_activity_entry__activity_date}, " +
            $"{c_activity_entry__memo}, " +
            $"{c_activity_entry__entrytype}, " +
            $"{c_activity_entry__eventname}, " +
            $"{c_activity_entry__repeatdate}, " +
            $"{o_completed}, " +
            $"{o_completeddate}, " +
            $"{c_activity_entry__hold_until_date}, " +
            $"{c_activity_entry__hold_until_date_exists} AS {o_archived}, " +
            $"{c_activity_entry__location}, " +
            $"{c_activity_entry__createdate}, " +
            $"{c_activity_entry__createtime}, " +
            $"{c_activity_entry__updatedate}, " +
            $"{c_activity_entry__updatetime}, " +
            $"{c_activity_entry__domestic_phone_num}, " +
            $"{c_activity_entry__altphone}, " +
            $"{c_activity_entry__o_drblip_phonenum} AS {o_phone}, " +
            $"{c_activity_entry__attachfilename} AS {f_attachments}";

        // Extra tables are listed by comma and joined by equality conditions in WHERE, so these
        // are inner joins. A task row with no matching companion, generic, recurrence, address or
        // phone row, or whose type1 datetime value is null, yields no entry. The joins can also
        // produce more than one row per task.
        var tables =
            $"{TaskEntrySchemas.ActivityCompanionTable}, " +
            $"{TaskEntrySchemas.GenericTable}, " +
            $"{TaskEntrySchemas.RecurrenceTable}, " +
            $"{ContactSchemas.AddressTable}, " +
            $"{ContactSchemas.PhoneTable}, " +
            $"{TaskEntrySchemas.CodeSchema} " +
            $"WHERE {c_activity_entry__pkey} = {TaskEntrySchemas.ActivityCompanionPkey} AND " +
            $"{c_activity_entry__pkey} = type1.{A_GENERIC_ENTRYID} AND " +
            $"{c_activity_entry__pkey} = {TaskEntrySchemas.RecurrencePkey} AND " +
            $"type1.{B_DATETIME_VALUE} IS NOT NULL AND " +
            $"{c_activity_entry__addressused} = {TaskEntrySchemas.AddressPkey} AND " +
            $"{c_activity_entry__domestic_phone_num} = {TaskEntrySchemas.PhonePkey} AND " +
            $"{TaskEntrySchemas.WhereCodeSchemaLink}";

        // Example shape: "SELECT <columns> <Schema>, <companion>, ..., <code> WHERE ... AND <code
        // link>".
        string query = $"SELECT {schema} {Schema}, {tables}";
            
        // Passes Parser as the per-row mapper, along with the connection details and the
        // cancellation token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
    
    /// <summary>
    /// Gives text such as "TaskEntry { ..., Date_Due_Local = ..., Subject = ... }", with the base
    /// members first.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append($"{nameof(TaskEntry)}");
        builder.Append(" {");
        // PrintMembers always returns true here, so a space precedes the closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"{nameof(Date_Due_Local)} = ");
        builder.Append(Date_Due_Local.ToString());
        builder.Append($", {nameof(ContactId)} = ");
        builder.Append(ContactId);
        builder.Append($", {nameof(MatterId)} = ");
        builder.Append(MatterId);
        builder.Append($", {nameof(AssignedTo_Primary_Staff_Initials)} = ");
        // An ImmutableArray is printed through its own ToString, not joined element by element
        // here.
        builder.Append(AssignedTo_Primary_Staff_Initials.ToString());
        builder.Append($", {nameof(Created_By_User_UserName)} = ");
        builder.Append(Created_By_User_UserName);
        builder.Append($", {nameof(Subject)} = ");
        builder.Append(Subject);
        builder.Append($", {nameof(Description)} = ");
        builder.Append(Description);
        builder.Append($", {nameof(IsComplete)} = ");
        builder.Append(IsComplete.ToString());
        builder.Append($", {nameof(Archived)} = ");
        builder.Append(Archived.ToString());
        builder.Append($", {nameof(Created_At_Local)} = ");
        builder.Append(Created_At_Local.ToString());
        builder.Append($", {nameof(Updated_At_Local)} = ");
        builder.Append(Updated_At_Local.ToString());
        return true;
    }
    
    public override int GetHashCode()
    {
        // Same folding scheme as the other records, in declaration order. The initials array
        // hashes by its underlying array reference, so equal contents in separate arrays may hash
        // differently.
        return ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Due_Local)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ContactId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MatterId)) * -1521134295 + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(AssignedTo_Primary_Staff_Initials)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Created_By_User_UserName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Subject)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsComplete)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Archived)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Local)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Local);
    }
    
    public virtual bool Equals(TaskEntry? other)
    {
        // A reference-equal pair short-circuits to true. Otherwise the base parts are compared as
        // ExtendableRecord, then every field in order. The initials match only when both wrap the
        // same underlying array.
        return (object) this == (object) other || base.Equals((ExtendableRecord)other) && EqualityComparer<DateTime?>.Default.Equals(Date_Due_Local, other.Date_Due_Local) && EqualityComparer<string?>.Default.Equals(ContactId, other.ContactId) && EqualityComparer<string?>.Default.Equals(MatterId, other.MatterId) && EqualityComparer<ImmutableArray<string>>.Default.Equals(AssignedTo_Primary_Staff_Initials, other.AssignedTo_Primary_Staff_Initials) && EqualityComparer<string?>.Default.Equals(Created_By_User_UserName, other.Created_By_User_UserName) && EqualityComparer<string?>.Default.Equals(Subject, other.Subject) && EqualityComparer<string?>.Default.Equals(Description, other.Description) && EqualityComparer<bool>.Default.Equals(IsComplete, other.IsComplete) && EqualityComparer<bool>.Default.Equals(Archived, other.Archived) && EqualityComparer<DateTime?>.Default.Equals(Created_At_Local, other.Created_At_Local) && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Local, other.Updated_At_Local);
    }
}
