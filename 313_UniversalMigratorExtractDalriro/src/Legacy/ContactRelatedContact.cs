/*
 * Maps the legacy table that links one contact party to another into ContactRelatedContact
 * records, returned as an asynchronous stream. Each link holds optional parent and child party
 * ids, two role ids, a deleted flag, subject and description text, custom-field XML, and creation
 * and update audit stamps. ListAsync hands the private Parser to LegacyParser.ListAsync, with the
 * label column as the order-by column.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using D=System.Data;
namespace UniversalMigrator.Extract.Dalriro.Legacy;


internal record ContactRelatedContact : LegacyRecord<long>
{
	public required long? Party_Parent_Id { get; init; }
	public required long? Party_Child_Id { get; init; }
	public required long? Role_Id_1 { get; init; }
	public required long? Role_Id_2 { get; init; }
	public required bool IsDeleted { get; init; }
	public required string? Subject { get; init; }
	public required string? Description { get; init; }
	public required string? CustomFieldXML { get; init;}
	public required DateTime? Created_At { get; init;}
	public required long? Created_By_Id { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required long? Updated_By_Id { get; init; }

	/// <summary>
	/// Only Description is added to the debugger display, after whatever the base record
	/// contributes, and it may be null.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description)
			;
	}

	/// <summary>
	/// All four party and role ids are read with TryParseLong into nullable longs. Description goes
	/// through TryParseString with Trim: true, so surrounding whitespace is dropped, while Subject
	/// is read through the context's Description helper.
	/// </summary>
	private static ContactRelatedContact Parser(D.DataReaderParserContext Context)
	{
		return new ContactRelatedContact
		{
			Id = Context.Id(Columns.Id),
			Party_Parent_Id = Context.TryParseLong(Columns.Party_Parent_Id),
			Party_Child_Id = Context.TryParseLong(Columns.Party_Child_Id),
			Role_Id_1 = Context.TryParseLong(Columns.Role_Id_1),
			Role_Id_2 = Context.TryParseLong(Columns.Role_Id_2),
			IsDeleted = Context.TryParseBool(Columns.IsDeleted),
			Subject = Context.Description(Columns.Subject),
			Description = Context.TryParseString(Columns.Description, Trim: true),
			CustomFieldXML = Context.CustomFieldXML(Columns.CustomFieldXML),
			Created_At = Context.Created_At(Columns.Created_At),
			Created_By_Id = Context.Created_By_Id(Columns.Created_By_Id),
			Updated_At = Context.Updated_At(Columns.Updated_At),
			Updated_By_Id = Context.Updated_By_Id(Columns.Updated_By_Id)
		};
	}


	public static IAsyncEnumerable<ContactRelatedContact> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var OrderByColumn = Columns.Label;
		return LegacyParser.ListAsync<ContactRelatedContact>(
			ConnectionString,
			ConnectionType,
			Parser,
			OrderByColumn,
			Token
		);
	}
}
