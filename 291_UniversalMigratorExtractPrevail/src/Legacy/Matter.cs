/*
 * Loads legacy matter rows and turns each into a Matter record with case details, assigned users,
 * key dates, free-text fields, custom field values and audit stamps. ListAsync selects the whole
 * matter table and gives the query and Parser to LegacyParser.ListAsync. Parser is then used for
 * each row, and it reads every column by name. Many property names differ from their source
 * columns, so the mapping in Parser is the place to check when tracing a value back to its column.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Matter : EditableRecord
{
    /// <summary>
    /// This is the only property here with a public setter, so it can be changed after the record
    /// is built without using a with-expression.
    /// </summary>
    public required string CaseNumber { get; set; } = null!;
    public required bool IsActive { get; init; }
    public required bool IsArchived { get; init; }
    public required string Title { get; init; } = null!;
    public required string? PracticeAreaId { get; init; } = null!;
    public required string? CaseTypeId { get; init; } = null!;
    public required string? MatterStageId { get; init; } = null!;
    public required DateOnly? Intake_At { get; init; }
    public required DateOnly? Onset_At { get; init; }
    public required DateOnly? Incident_At { get; init; }
    public required DateOnly? Sol_At { get; init; }
    public required DateOnly? Closed_At { get; init; }
    public required string Location { get; init; } = null!;
    public required DateTime? Location_Date { get; init; }
    public required string Attorney_UserId { get; init; } = null!;
    public required string Hearing_UserId { get; init; } = null!;
    public required string CaseManager_UserId { get; init; } = null!;
    public required string Notes { get; init; } = null!;
    public required DateOnly? Insured_At { get; init; }
    public required DateOnly? LastCompensated_At { get; init; }
    public required string AdditionalInformation { get; init; } = null!;
    /// <summary>
    /// These values come from TryParseCustomFieldValues rather than from a single named column. The
    /// immutable dictionary cannot be changed once the record is built.
    /// </summary>
    public required ImmutableDictionary<string, object> CustomFieldValues { get; init; }
    /// <summary>
    /// Adds the matter Title to the debugger display after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
    /// <summary>
    /// The mapping renames columns: PracticeAreaId comes from location_id, MatterStageId from
    /// file_stage_id, Title from name, Hearing_UserId from co_attorney_id and Notes from
    /// appointment_details. Each nullable date is passed through OldIsNull before it is stored.
    /// disposition_date is read twice: once as the DateOnly Closed_At, and once together with
    /// s_disposition_time as the DateTime Location_Date. The created and updated audit fields come
    /// from date_opened, user_created, date_modified and user_modified.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) =>
        new Matter
        {
            Id = Context.TryParseString("id"),
            CaseNumber = Context.TryParseString("case_number"),
            PracticeAreaId = Context.TryParseString("location_id"),
            CaseTypeId = Context.TryParseString("case_type_id"),
            MatterStageId = Context.TryParseString("file_stage_id"),
            IsActive = Context.TryParseBool("active"),
            IsArchived = Context.TryParseBool("archived"),
            Title = Context.TryParseString("name"),
            Attorney_UserId = Context.TryParseString("attorney_id"),
            Hearing_UserId = Context.TryParseString("co_attorney_id"),
            CaseManager_UserId = Context.TryParseString("case_manager_id"),
            Notes = Context.TryParseString("appointment_details"),
            AdditionalInformation = Context.TryParseAdditionalInformation("company_name"),
            Closed_At = Context.TryParseDateOnly("disposition_date").OldIsNull(),
            LastCompensated_At = Context.TryParseDateOnly("last_paid_date").OldIsNull(),
            Insured_At = Context.TryParseDateOnly("signed_date").OldIsNull(),
            Incident_At = Context.TryParseDateOnly("injury_date").OldIsNull(),
            Onset_At = Context.TryParseDateOnly("disability_date").OldIsNull(),
            Sol_At = Context.TryParseDateOnly("sol_date").OldIsNull(),
            Intake_At = Context.TryParseDateOnly("retained_date").OldIsNull(),
            Location = Context.TryParseString("injury_location"),
            Location_Date = Context.TryParseDateTime("disposition_date", "s_disposition_time").OldIsNull(),
            CustomFieldValues = Context.TryParseCustomFieldValues(),
            Created_At = Context.TryParseCreatedAt("date_opened"),
            Created_By = Context.TryParseCreatedBy("user_created"),
            Updated_At = Context.TryParseUpdatedAt("date_modified"),
            Updated_By = Context.TryParseUpdatedBy("user_modified"),
        };
    /// <summary>
    /// SELECT * returns every column that Parser looks up by name. Removing a column from the query
    /// would break the parse of any property that reads it.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = "SELECT * FROM [matter]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
