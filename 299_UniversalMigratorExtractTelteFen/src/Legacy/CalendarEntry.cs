namespace UniversalMigrator.Extract.TelteFen.Legacy;

using System.Collections.Immutable;
using UniversalMigrator.Extract.TelteFen.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Legacy model for the calendar table.
/// </summary>
internal record CalendarEntry : LegacyBase
{
	/// <summary>
	/// Gets the type of appointment of the calendar entry.
	/// </summary>
	public required long? AppointmentType_Id { get; init; }

	/// <summary>
	/// Gets the activity type of the calendar entry.
	/// </summary>
	public required long? ActivityTypeId { get; init; }

	/// <summary>
	/// Gets the ID of the matter this entry was scheduled for.
	/// </summary>
	public required long? Matter_Id { get; init; }

	/// <summary>
	/// Gets the ID of the status of this entry.
	/// </summary>
	public required long? Status_Id { get; init; }

	/// <summary>
	/// Gets the ID of the judge of this entry.
	/// </summary>
	public required long? Judge_Id { get; init; }

	/// <summary>
	/// Gets the ID of the parent of this entry.
	/// </summary>
	public required long? Parent_Id { get; init; }

	/// <summary>
	/// Gets whether the entry is an all day entry.
	/// </summary>
	public required bool IsAllDay { get; init; }

	/// <summary>
	/// Gets the users comments of this entry.
	/// </summary>
	public required string? Comments { get; init; }

	/// <summary>
	/// Gets the location of the entry.
	/// </summary>
	public required string? Location { get; init; }

	/// <summary>
	/// Gets the subject of the entry.
	/// </summary>
	public required string? Subject { get; init; }

	/// <summary>
	/// Gets the entry's email addresses.
	/// </summary>
	public required ImmutableArray<string> EmailAddresses { get; init; }

	/// <summary>
	/// Gets the from date.
	/// </summary>
	public required DateTime? Date_From { get; init; }

	/// <summary>
	/// Gets the to date.
	/// </summary>
	public required DateTime? Date_Till { get; init; }

	/// <summary>
	/// Gets the completion date.
	/// </summary>
	public required DateTime? Date_Completed { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		.Data.Add( this.Subject );

	/// <summary>
	/// Builds one CalendarEntry from the current row. The address list is built before the
	/// initializer because the record takes a finished immutable array.
	/// </summary>
	private static CalendarEntry Parser( DataReaderParserContext Context )
	{
		var EmailAddresses =
			Context.TryParseString( LegacyColumns.CalendarEntry.EmailAddresses, EmptyString.Valid )!
				.SplitSemicolon( StringSplitOptions.RemoveEmptyEntries )
				.WhereIsNotBlank()
				.Distinct()
				.ToImmutableArray();

		// Every reference id passes through DefaultIsNull( 0 ), so a stored 0 and a missing value
		// both reach the record the same way. Downstream code can then test for null alone. All
		// date columns, including the audit dates, pass through OldIsNull. Created_ById and
		// Updated_ById are taken as parsed, with no zero mapping.
		return new()
		{
			Id = Context.TryParseLong( LegacyColumns.CalendarEntry.Id ),
			AppointmentType_Id = Context.TryParseLong( LegacyColumns.CalendarEntry.AppointmentType_Id ).DefaultIsNull( 0 ),
			ActivityTypeId = Context.TryParseLong( LegacyColumns.CalendarEntry.ActivityTypeId ).DefaultIsNull( 0 ),
			Matter_Id = Context.TryParseLong( LegacyColumns.CalendarEntry.Matter_Id ).DefaultIsNull( 0 ),
			Status_Id = Context.TryParseLong( LegacyColumns.CalendarEntry.Status_Id ).DefaultIsNull( 0 ),
			Judge_Id = Context.TryParseLong( LegacyColumns.CalendarEntry.Judge_Id ).DefaultIsNull( 0 ),
			Parent_Id = Context.TryParseLong( LegacyColumns.CalendarEntry.Parent_Id ).DefaultIsNull( 0 ),
			IsAllDay = Context.TryParseBool( LegacyColumns.CalendarEntry.IsAllDay ),
			Comments = Context.TryParseString( LegacyColumns.CalendarEntry.Comments, EmptyString.Valid ),
			Location = Context.TryParseString( LegacyColumns.CalendarEntry.Location, EmptyString.Valid ),
			Subject = Context.TryParseString( LegacyColumns.CalendarEntry.Subject, EmptyString.Valid ),
			EmailAddresses = EmailAddresses,
			Date_From = Context.TryParseDateTime( LegacyColumns.CalendarEntry.Date_From ).OldIsNull(),
			Date_Till = Context.TryParseDateTime( LegacyColumns.CalendarEntry.Date_Till ).OldIsNull(),
			Date_Completed = Context.TryParseDateTime( LegacyColumns.CalendarEntry.Date_Completed ).OldIsNull(),
			Created_ById = Context.TryParseLong( LegacyColumns.CalendarEntry.Created_ById ),
			Created_At = Context.TryParseDateTime( LegacyColumns.CalendarEntry.Created_At ).OldIsNull(),
			Updated_ById = Context.TryParseLong( LegacyColumns.CalendarEntry.Updated_ById ),
			Updated_At = Context.TryParseDateTime( LegacyColumns.CalendarEntry.Updated_At ).OldIsNull()
		};
	}

	/// <summary>
	/// Returns a stream for the entire contents of the table.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use.</param>
	/// <param name="ConnectionType">The type of database connection to use.</param>
	/// <param name="Token">The cancellation token to use querying the database.</param>
	public static IAsyncEnumerable<CalendarEntry> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default ) => LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, EmbeddedResources.Sql.Calendar_Read, Token );
}
