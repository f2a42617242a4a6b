/*
 * Reads appointment rows from the legacy calendar source into CalendarEntry_Appointment records.
 * ListAsync passes the static Parser and the ListAll query to LegacyParser.ListAsync, which
 * applies Parser to each row, and the resulting stream then goes through WhereIdIsValid.
 * AppointmentTypes turns the stored numeric type code into the enum.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal static class AppointmentTypes
{
    /// <summary>
    /// The long input is compared against each listed member cast to int. Any value not listed,
    /// including one outside the int range, yields AppointmentType.Unknown rather than throwing.
    /// </summary>
    public static AppointmentType Parse(long Input) =>
        Input switch
		{
			(int)AppointmentType.None => AppointmentType.None,
			(int)AppointmentType.Meeting => AppointmentType.Meeting,
			(int)AppointmentType.Phone => AppointmentType.Phone,
			(int)AppointmentType.Hearing => AppointmentType.Hearing,
			(int)AppointmentType.Motion => AppointmentType.Motion,
			(int)AppointmentType.Intake => AppointmentType.Intake,
			(int)AppointmentType.Personal => AppointmentType.Personal,
			_ => AppointmentType.Unknown,
		};
}

internal record CalendarEntry_Appointment : LegacyRecord<long>
{
    /// <summary>
    /// Every required property must be set in this initializer or it will not compile, so adding a
    /// property also means adding a matching column read here. MatterId passes through ZeroIsNull
    /// and is nullable here, while the hearing and motion records take CaseId as a plain Int64.
    /// </summary>
    private static CalendarEntry_Appointment Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(CalendarEntry_AppointmentsColumns.Id),
		MatterId = Context.CaseId(CalendarEntry_AppointmentsColumns.AppNum).ZeroIsNull(),
		Assigned_To = Context.TryParseLong(CalendarEntry_AppointmentsColumns.ResId),
		Assigned_By = Context.TryParseLong(CalendarEntry_AppointmentsColumns.SchedBy),
		Type = AppointmentTypes.Parse(Context.TryParseLong(CalendarEntry_AppointmentsColumns.AppType)),
		Date_From = Context.TryParseDateTime(CalendarEntry_AppointmentsColumns.AppTime),
		Date_Till = Context.TryParseDateTime(CalendarEntry_AppointmentsColumns.AppTimeTill),
		Subject = Context.TryParseString(CalendarEntry_AppointmentsColumns.Subject, true),
		Description = Context.TryParseString(CalendarEntry_AppointmentsColumns.Note, true),
	};

	public static IAsyncEnumerable<CalendarEntry_Appointment> ListAsync
	(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
    {
        var Output = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CalendarEntry_Appointment_sql.ListAll, Token);
		return Output.WhereIdIsValid();
    }

    public required Int64? MatterId { get; init; }
    public required AppointmentType Type { get; init; }
    public required DateTime Date_From { get; init; }
    public required DateTime Date_Till { get; init; }
    public required String? Subject { get; init; }
    public required String? Description { get; init; }
    public required Int64 Assigned_To { get; init; }
    public required Int64 Assigned_By { get; init; }

    /// <summary>
    /// Extends the base display with the appointment type and subject, so both show up when
    /// inspecting a record in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add(Subject);
}
