/*
 * Reads contact relationship types from the legacy database: ListAsync passes the connection, the
 * table's list query and the private Parser to LegacyParser.ListAsync, and Parser builds one
 * record from each row's id, name and reciprocal type id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

record ContactRelationshipType : LegacyRecord<long>
{
	protected override Type EqualityContract => typeof(ContactRelationshipType);

	public required string Name { get; init; }
	/// <summary>
	/// Nullable because the parsed reciprocal type id is passed through ZeroIsNull before it is
	/// stored.
	/// </summary>
	public required long? ReciprocalId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);

	static ContactRelationshipType Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(ContactRelationshipTypeColumn.Id),
			Name = Context.Name(CommonOrdinals.Name)!,
			ReciprocalId = Context.TryParseLong(ContactRelationshipTypeColumn.ReciprocalTypeId).ZeroIsNull()
		};
	public static IAsyncEnumerable<ContactRelationshipType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, ContactRelationshipTypeTable.ListSql, Token);
}
