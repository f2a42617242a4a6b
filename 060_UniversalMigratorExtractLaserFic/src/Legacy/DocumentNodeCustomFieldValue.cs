/*
 * Reads custom field values of document nodes from the repository database, either for one node or
 * for every node. Both list methods give LegacyParser the same Parser. The per-node list wraps the
 * field value query in a subquery and filters it by a @DocumentNodeId parameter, so the id reaches
 * the database as a value rather than as SQL text. Parser reads the three key columns once and
 * uses them both for the composite Id and for the separate properties.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Columns = UniversalMigrator.Extract.LaserFiche.LaserFicheAdoNetExtractorConstants.DatabaseConstants.DocumentNodeCustomFieldValue;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// One value of a custom field on a document node, keyed like a version's value by node, field
/// and value number; read through the node field value column table.
/// </summary>
internal record DocumentNodeCustomFieldValue :
	LegacyRecord<(long DocumentNodeId, long CustomFieldDefinitionId, long FieldValueNumber)>,
	ICustomFieldValue
{
	public required long DocumentNodeId { get; init; }

	public required long CustomFieldDefinitionId { get; init; }

	/// <summary>
	/// Holds the field value number, the same value as the third part of Id; Parser does not read
	/// it from a column of its own.
	/// </summary>
	public required long DisplayOrder { get; init; }

	public required string StringValue { get; init; }

	public required double? NumberValue { get; init; }

	public required DateTime? DateValue { get; init; }

	public required byte[] ByteValue { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(StringValue);

	private static DocumentNodeCustomFieldValue Parser(DataReaderParserContext Context)
	{
		var NodeId = Context.TryParseLong(Columns.DocumentNodeId);
		var FieldId = Context.TryParseLong(Columns.CustomFieldDefinitionId);
		var Order = Context.TryParseLong(Columns.FieldValueNumber);

		return new()
		{
			Id = (NodeId, FieldId, Order),
			DocumentNodeId = NodeId,
			CustomFieldDefinitionId = FieldId,
			DisplayOrder = Order,
			StringValue = Context.TryParseString(Columns.StringValue, true),
			NumberValue = Context.TryParseDouble(Columns.NumberValue).ZeroIsNull(),
			DateValue = Context.TryParseDateTime(Columns.DateValue).OldIsNull(),
			ByteValue = Context.TryParseBytes(Columns.ByteValue),
		};
	}

	/// <summary>
	/// The values of one node.
	/// </summary>
	public static IAsyncEnumerable<DocumentNodeCustomFieldValue> ListForDocumentNodeAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long DocumentNodeId, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, DataReaderParserContext.Create,
			$"SELECT * FROM ({Columns.FieldValueQuery}) AS Nodes WHERE {Columns.DocumentNodeId} = @DocumentNodeId", [new("@DocumentNodeId", DocumentNodeId)], Token);

	/// <summary>
	/// Unlike the per-node list, this reads every row that the field value query returns, with no
	/// filter.
	/// </summary>
	public static IAsyncEnumerable<DocumentNodeCustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Columns.FieldValueQuery, Token);
}
