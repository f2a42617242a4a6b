/*
 * Reads rows of the legacy Role table into immutable Role records. ListAsync hands the query from
 * Records.__Internals and the private Parser to LegacyParser.ListAsync, which calls Parser with a
 * DataReaderParserContext for each row. Parser fills Subject and Description together with the Id
 * and audit fields inherited from AuditRecord<long>.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

/// <summary>
/// Legacy PracticeEvolve 'Role' table row DTO
/// </summary>
internal record Role:
	AuditRecord<long>
{
	public required string Subject { get; init; }

	public required string Description { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder([ImplicitParameterValue] DisplayBuilder Builder)
	{
		// Appends Subject to whatever the base builder has already added, so Role entries in the
		// debugger show their subject.
		return 
			base.GetDebuggerDisplayBuilder(Builder: Builder)
				.Data.Add(value: Subject);
	}

	private static Role Parser(DataReaderParserContext Context)
	{
		// Subject is looked up by nameof of its property, while Description uses the
		// Records.Description constant, so renaming the Subject property also changes the column
		// it reads.
		return
			new Role
			{
				Id = Context.TryParseLong(FieldName: Records.Id),
				
				Subject = Context.TryParseString(FieldName: nameof(Subject), AllowNoWhitespace: true),
				Description = Context.TryParseString(FieldName: Records.Description, AllowNoWhitespace: true),

				UniqueId = Context.UniqueId(FieldName: Records.UniqueId),
				Created_At = Context.CreatedOn(FieldName: Records.Created_At),
				Updated_At = Context.LastUpdatedOn(FieldName: Records.Updated_At),
				Created_By_UserName = Context.CreatedBy(FieldName: Records.Created_By_UserName),
				Updated_By_UserName = Context.LastUpdatedBy(FieldName: Records.Updated_By_UserName),
			};
	}

	public static IAsyncEnumerable<Role> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var Query = Records.__Internals.RecordSetQuery;

		return
			LegacyParser.ListAsync(
				ConnectionString: ConnectionString,
				ConnectionType: ConnectionType,
				Parser: Parser,
				Query: Query,
				Token: Token);
	}
}
