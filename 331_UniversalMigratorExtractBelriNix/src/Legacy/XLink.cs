/*
 * Reads link rows that tie together a container, an item and a related object, each held as a
 * polymorphic id-plus-type reference. ListAsync queries the link table, and LegacyParser.ListAsync
 * maps each row through Parser. XLinkTypes turns the relationship-type text into an XLinkType.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal static class XLinkTypes
{
	public static XLinkType Parse(string? Input)
	{
		// Input is upper-cased invariantly before matching, so it only matches if
		// Fields.Entity_Thing.TableName is an upper-case constant. Null input yields null and
		// falls to Unknown, as does any other text.
		return Input?.ToUpperInvariant() switch
		{
			Fields.Entity_Thing.TableName => XLinkType.Entity_Things,
			_ => XLinkType.Unknown,
		};
	}
}

internal record XLink : LegacyRecord<string>
{
	public required PolymorphicReference Container { get; init; }
	public required PolymorphicReference Item { get; init; }
	public required XLinkType RelationshipType { get; init; }
	public required PolymorphicReference RelatedTo { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds nothing to the base debugger text.
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	static XLink Parser(DataReaderParserContext Context)
	{
		return new XLink
		{
			Id = Context.TryParseString(Fields.XLink.Id),
			
			Container = Context.PolymorphicId(Fields.XLink.Container_Id, Fields.XLink.Container_Type),
			Item = Context.PolymorphicId(Fields.XLink.Item_Id, Fields.XLink.Item_Type),
			RelatedTo = Context.PolymorphicId(Fields.XLink.RelatedTo_Id, Fields.XLink.RelatedTo_Type),

			RelationshipType = XLinkTypes.Parse(Context.TryParseString(Fields.XLink.RelationshipType)),
		};
	}

	public static IAsyncEnumerable<XLink> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var query = $"""
			SELECT '{Fields.XLink.Id}', '{Fields.XLink.Container_Id}', '{Fields.XLink.Container_Type}', '{Fields.XLink.Item_Id}', '{Fields.XLink.Item_Type}', '{Fields.XLink.RelatedTo_Id}', '{Fields.XLink.RelatedTo_Type}', '{Fields.XLink.RelationshipType}'
			FROM '{Fields.XLink.INFORMATION_SCHEMA__TABLE_NAME}';
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
	}
}
