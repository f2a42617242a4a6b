namespace UniversalMigrator.Extract.TelteFen.Legacy;

using UniversalMigrator.Extract.TelteFen.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Legacy model for the Activity_Template table.
/// </summary>
internal record ActivityTemplate : LegacyRecord<long>
{
	/// <summary>
	/// Gets the subject of the activity.
	/// </summary>
	public required string Subject { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		.Data.Add( this.Subject );

	/// <summary>
	/// Builds one record from the current row. Id is passed to the base record type; Subject is
	/// read with EmptyString.Valid, so an empty subject is passed to the record as read.
	/// </summary>
	private static ActivityTemplate Parser( DataReaderParserContext Context ) => new()
	{
		Id = Context.TryParseLong( LegacyColumns.Activity_Template.Id ),
		Subject = Context.TryParseString( LegacyColumns.Activity_Template.Subject, EmptyString.Valid )
	};

	/// <summary>
	/// Returns a stream for the entire contents of the table.
	/// </summary>
	/// <param name="ConnectionString">The connection string to use.</param>
	/// <param name="ConnectionType">The type of database connection to use.</param>
	/// <param name="Token">The cancellation token to use querying the database.</param>
	public static IAsyncEnumerable<ActivityTemplate> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default ) => LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, EmbeddedResources.Sql.Activity_Template_Read, Token );
}
