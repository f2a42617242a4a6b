/*
 * Reads the docket table into immutable Docket records, returned as an async sequence. ListAsync
 * passes the SQL text and the private Parser to LegacyParser.ListAsync, which uses Parser to build
 * one record per row, reading columns by name. Parser turns the type and groupware codes into
 * enums and reads the date and version columns as nullable values. DocketExtensions later uses
 * GwType and the dates to choose between task and appointment. Attendee records link back through
 * AttendeeGroupId, and contact and matter links through DocketId.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Docket : LegacyRecord<string>
{
    public required string? ParentDocketId { get; init; }
    public required string? AttendeeGroupId { get; init; }
    public required DocketType Type { get; init; }
    /// <summary>
    /// Raw groupware code: 'A', 'M' or 'T' in either case map to Appointment, Email or Task, and
    /// null or any other code gives Unknown. ComputeDocketGroupwareType derives the kind that is
    /// actually used.
    /// </summary>
    public required DocketGoupwareType GwType { get; init; }

    public required string? TimeZone1 { get; init; }
    public required string? TimeZone2 { get; init; }

    public required DateTimeOffset? Date_From { get; init; }
    public required DateTimeOffset? Date_Till { get; init; }
    /// <summary>
    /// A non-null Date_Done makes ComputeDocketGroupwareType return Task whatever GwType holds.
    /// </summary>
    public required DateTimeOffset? Date_Done { get; init; }

    public required string? Created_By { get; init; }
    public required DateTimeOffset? Created_At { get; init; }

    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required string? Location { get; init; }
    /// <summary>
    /// Filled from dkt_file_ref_simple, not from dkt_file_ref, although the query selects both.
    /// </summary>
    public required string? ContentPath { get; init; }
    public required string? EventClass { get; init; }
    public required string? DisplayNumber { get; init; }

    public required long? Version { get; init; }

    /// <summary>
    /// Adds the subject to the base debugger display so dockets can be told apart while debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

    /// <summary>
    /// The null-forgiving operator on Id assumes every row has a dkt_id, and nothing here checks
    /// it. Each date value passes through OldIsNull and the version through ZeroIsNull before it is
    /// assigned.
    /// </summary>
    private static Docket Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString("dkt_id")!,
            ParentDocketId = Context.TryParseString("dkt_parent_dkt_id"),
            AttendeeGroupId = Context.TryParseString("dkt_dag_id"),
            Type = DocketTypes.Parse(Context.TryParseString("dkt_type")),
            GwType = DocketGroupwareTypes.Parse(Context.TryParseString("dkt_gw_type")),
            TimeZone1 = Context.TryParseString("dkt_time_zone"),
            TimeZone2 = Context.TryParseString("dkt_time_zone_2"),
            Date_From = Context.TryParseDateTimeOffset("dkt_date_from").OldIsNull(),
            Date_Till = Context.TryParseDateTimeOffset("dkt_date_to").OldIsNull(),
            Date_Done = Context.TryParseDateTimeOffset("dkt_date_done").OldIsNull(),
            Created_At = Context.TryParseDateTimeOffset("dkt_cd").OldIsNull(),
            Created_By = Context.TryParseString("dkt_cd_by"),
            Subject = Context.TryParseString("dkt_subject"),
            Description = Context.TryParseString("dkt_description"),
            Location = Context.TryParseString("dkt_location"),
            ContentPath = Context.TryParseString("dkt_file_ref_simple"),
            EventClass = Context.TryParseString("dkt_mapi_event_class"),
            DisplayNumber = Context.TryParseString("dkt_display_number"),
            Version = Context.TryParseLong("dkt_version").ZeroIsNull(),
        };

    /// <summary>
    /// Parser reads columns by the names used in this SELECT, so renaming or dropping a column here
    /// requires the same change in Parser.
    /// </summary>
    public static IAsyncEnumerable<Docket> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string command = @"
SELECT dkt_id,
       dkt_parent_dkt_id,
       dkt_gw_type,
       dkt_type,
       dkt_date_from,
       dkt_date_to,
       dkt_time_zone,
       dkt_time_zone_2,
       dkt_date_from_2,
       dkt_date_to_2,
       dkt_is_main,
       dkt_activity_codes,
       dkt_date_scheduled,
       dkt_is_single_uoa,
       dkt_estimated_hours,
       dkt_total_charge,
       dkt_total_expenses,
       dkt_total_fees,
       dkt_date_must_done_completion,
       dkt_deadline_extension_reason,
       dkt_date_done,
       dkt_dag_id,
       dkt_file_id,
       dkt_file_ref,
       dkt_description,
       dkt_active_role,
       dkt_plaintiff_role,
       dkt_defendant_role,
       dkt_version,
       dkt_mapi_event_class,
       dkt_file_ref_linked_obj,
       dkt_mapi_last_client_version,
       dkt_mapi_last_client_type,
       dkt_mapi_icon_id,
       dkt_is_echo_based,
       dkt_cd,
       dkt_cd_by,
       dkt_file_ref_simple,
       dkt_service_id,
       dkt_subject,
       dkt_display_number,
       dkt_global_uid,
       dkt_location,
       dkt_timepoint
FROM    docket";
        return LegacyParser.ListAsync<Docket>(ConnectionString, ConnectionType, Parser, command, Token);
    }
}
