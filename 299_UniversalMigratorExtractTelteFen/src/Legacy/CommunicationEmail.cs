namespace UniversalMigrator.Extract.TelteFen.Legacy;

using UniversalMigrator.Extract.TelteFen.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Legacy model for the communication_email table.
/// </summary>
internal record CommunicationEmail : LegacyBase
{
	/// <summary>
	/// Gets the direction of the communication.
	/// </summary>
	public required CommunicationDirection CommunicationDirection { get; init; }

	/// <summary>
	/// Gets the ID of the matter this email was sent for.
	/// </summary>
	public required long? MatterId { get; init; }

	/// <summary>
	/// Gets the date and time the email was sent.
	/// </summary>
	public required DateTime? DateSent { get; init; }

	/// <summary>
	/// Gets the subject of the email.
	/// </summary>
	public required string? Subject { get; init; }

	/// <summary>
	/// Gets the html body of the email.
	/// </summary>
	public required string? BodyHTML { get; init; }

	/// <summary>
	/// Gets the email address of the recipient.
	/// </summary>
	public required string? EmailRecipientAddress { get; init; }

	/// <summary>
	/// Gets the type of contact <see cref="ContactToId"/> refers to.
	/// </summary>
	public required ContactKind ContactToKind { get; init; }

	/// <summary>
	/// Gets the ID of the contact the email is sent to by <see cref="ContactToKind"/>.
	/// </summary>
	public required long? ContactToId { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		.Postfix.AddExpression( this.MatterId, "matter" )
		.Data.Add( this.Subject );

	/// <summary>
	/// Builds one CommunicationEmail from the current row. Unlike CalendarEntry, MatterId and
	/// ContactToId are not passed through DefaultIsNull( 0 ), so a stored 0 is kept as 0 here. The
	/// direction string is read with EmptyString.Valid and then forced non-null with the
	/// null-forgiving operator before it is passed to CommunicationDirections.Parse. Parse calls
	/// ToUpperInvariant on its input, so that column must come back as a string, and a value it
	/// does not recognise becomes Unknown. DateSent and the audit dates pass through OldIsNull like
	/// the calendar dates. ContactToKind is parsed separately from ContactToId, and together the
	/// two identify the recipient contact.
	/// </summary>
	private static CommunicationEmail Parser( DataReaderParserContext Context ) => new()
	{
		Id = Context.TryParseLong( LegacyColumns.CommunicationEmail.Id ),
		MatterId = Context.TryParseLong( LegacyColumns.CommunicationEmail.MatterId ),
		DateSent = Context.TryParseDateTime( LegacyColumns.CommunicationEmail.DateSent ).OldIsNull(),
		CommunicationDirection = CommunicationDirections.Parse( Context.TryParseString( LegacyColumns.CommunicationEmail.CommunicationDirection, EmptyString.Valid )! ),
		Subject = Context.TryParseString( LegacyColumns.CommunicationEmail.Subject, EmptyString.Valid ),
		BodyHTML = Context.TryParseString( LegacyColumns.CommunicationEmail.BodyHTML, EmptyString.Valid ),
		EmailRecipientAddress = Context.TryParseString( LegacyColumns.CommunicationEmail.EmailRecipientAddress, EmptyString.Valid ),
		ContactToKind = Context.ParseContactKind( LegacyColumns.CommunicationEmail.ContactToKind ),
		ContactToId = Context.TryParseLong( LegacyColumns.CommunicationEmail.ContactToId ),
		Created_ById = Context.TryParseLong( LegacyColumns.CommunicationEmail.Created_ById ),
		Created_At = Context.TryParseDateTime( LegacyColumns.CommunicationEmail.Created_At ).OldIsNull(),
		Updated_ById = Context.TryParseLong( LegacyColumns.CommunicationEmail.Updated_ById ),
		Updated_At = Context.TryParseDateTime( LegacyColumns.CommunicationEmail.Updated_At ).OldIsNull()
	};

	/// <summary>
	/// Returns a stream for the entire contents of the table.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use.</param>
	/// <param name="ConnectionType">The type of database connection to use.</param>
	/// <param name="Token">The cancellation token to use querying the database.</param>
	public static IAsyncEnumerable<CommunicationEmail> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default ) => LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, EmbeddedResources.Sql.CommunicationEmail_Read, Token );
}
