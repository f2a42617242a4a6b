/*
 * Reads the legacy view of contact-to-contact relationships into ContactRelatedContact records.
 * Each record holds a parent contact id, a child contact id and a relationship type id. Records
 * come through LegacyParser.ListAsync with the static Parser, which reads one row's columns by
 * name.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record ContactRelatedContact : LegacyRecord<string>
{
	public required string ParentId { get; init; }
	public required string ChildId { get; init; }
	public required string RelationshipTypeID { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(ParentId)
			.Data.AddExpression(ChildId)
			.Data.AddExpression(RelationshipTypeID);
	}

	static ContactRelatedContact Parser(DataReaderParserContext Context)
	{
		return (new ContactRelatedContact {
			Id = Context.TryParseString("Contact_Id"),
			ParentId = Context.TryParseString("ParentContact_Id"),
			ChildId = Context.TryParseString("ChildContact_Id"),
			RelationshipTypeID = Context.TryParseString("ContactRelationshipType_Id")
		});
	}

	public static IAsyncEnumerable<ContactRelatedContact> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		const string SQL = @"
SELECT *
FROM oow.vContactRelatedContact";

		return (LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token));
	}
}
