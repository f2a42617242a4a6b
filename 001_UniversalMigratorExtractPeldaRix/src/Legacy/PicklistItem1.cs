/*
 * Reads picklist items from the legacy database by joining each picklistItem row to its picklist,
 * and turns each row into a PicklistItem1 audit record. ListAsync passes the query and the private
 * Parser to LegacyParser.ListAsync, which calls Parser per row. The picklist name from the join is
 * also mapped to a PicklistType.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record PicklistItem1 : AuditRecord<long>
{
	public required string PicklistId { get; init; }
	public required string PicklistTypeCode { get; init; }
	public required PicklistType PicklistType { get; init; }
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required string ReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(PicklistTypeCode)
			.Data.Add(Subject);

	private static PicklistItem1 Parser(DataReaderParserContext Context)
	{
		// The picklist name is read once and reused for several properties. A missing value
		// becomes an empty string, which PicklistTypes.Parse maps to PicklistType.Unknown.
		var PicklistTypeString = Context.TryParseString("PicklistTypeString") ?? string.Empty;
		return new PicklistItem1
		{
			Id = Context.TryParseLong("picklistItemId"),
			PicklistId = PicklistTypeString,
			PicklistType = PicklistTypes.Parse(PicklistTypeString),
			PicklistTypeCode = PicklistTypeString,
			ReferenceCode = Context.TryParseString(nameof(ReferenceCode)) ?? string.Empty,
			Subject = Context.TryParseString(nameof(Subject)) ?? string.Empty,
			Description = Context.TryParseString(nameof(Description)) ?? string.Empty,
			Created_By_UserId = Context.Created_By(),
			Updated_By_UserId = Context.Updated_By(),
			Created_At_Local = Context.Created_At(),
			Updated_At_Local = Context.Updated_At()
		};
	}

	/// <summary>
	/// The INNER JOIN drops any item whose picklistId has no matching picklist row. There is no
	/// updater column, so the updated-by user is fixed at 0, and both times come from the one
	/// dateTime column.
	/// </summary>
	public static IAsyncEnumerable<PicklistItem1> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken()) =>
		LegacyParser.ListAsync<PicklistItem1>(ConnectionString, ConnectionType, Parser,
			$"""
			 SELECT picklistItem.id AS picklistItemId, picklistItem.picklistId AS picklistCode, picklist.name AS picklistTypeString, picklistItem.code AS referenceCode, picklistItem.text AS subject, description AS description, picklistItem.userId AS {Created_By(Columns.UserId)}, 0 AS {Updated_By(Columns.UserId)}, picklistItem.dateTime AS {Created_At(Columns.DateTime)}, picklistItem.dateTime AS {Updated_At(Columns.DateTime)}
			 FROM picklistItem
			 	INNER JOIN picklist ON picklistItem.picklistId = picklist.picklistId
			""", Token);
}
