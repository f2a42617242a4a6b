/*
 * Reads party rows from a legacy database into immutable Party records. ListAsync passes the
 * Global.MP.Legacy.SQLStatementParty query and the private Parser to LegacyParser.ListAsync, which
 * builds each record through Parser. Unlike the other legacy records here, Party takes its
 * reference code from an organisation column. It also carries category and parent ids, flags,
 * custom-field XML and timestamps.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record Party : LegacyRecord<long>
{
	public required long ContactCategory_Id { get; init; }
	public required long ParentContact_Id { get; init; }
	public required string ReferenceCode { get; init; }
	public required string FullName { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }
	public required bool IsDeleted { get; init; }
	public required bool IsVendor { get; init; }
	public required string CustomFieldXML { get; init; }
	public required DateTime? Created_At { get; init; }
	public required DateTime? Updated_At { get; init; }

	/// <summary>
	/// Keeps the base debugger display and adds ReferenceCode and Description to its data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode, Description);

	/// <summary>
	/// FullName and Description are both read through Context.Name from the same
	/// Global.CO.Attribute.Name column, so every Party holds identical text in them.
	/// ContactCategory_Id and ParentContact_Id are non-nullable longs filled by TryParseLong, while
	/// Created_At and Updated_At may be null.
	/// </summary>
	private static Party Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Global.MP.Iterator.Id),

		ContactCategory_Id = Context.TryParseLong(Global.MP.Organisation.ContactCategory_Id),
		ParentContact_Id = Context.TryParseLong(Global.MP.Organisation.ParentContact_Id),
		IsActive = Context.IsActive(Global.MP.Generic.IsActive),
		IsDeleted = Context.IsDeleted(Global.MP.Generic.IsDeleted),
		IsVendor = Context.TryParseBool(Global.MP.Organisation.IsVendor),
		ReferenceCode = Context.ReferenceCode(Global.MP.Organisation.ReferenceCode),
		FullName = Context.Name(Global.CO.Attribute.Name),
		Description = Context.Name(Global.CO.Attribute.Name),
		CustomFieldXML = Context.CustomFieldXML(Global.CO.Organisation.CustomFieldXML),
		Created_At = Context.Created_At(Global.CO.Organisation.Created_At),
		Updated_At = Context.Updated_At(Global.CO.Organisation.Updated_At)
	};

	/// <summary>
	/// Returns LegacyParser's sequence as is, with Token passed on.
	/// </summary>
	public static IAsyncEnumerable<Party> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SQLStatement = Global.MP.Legacy.SQLStatementParty;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLStatement, Token);
	}
}
