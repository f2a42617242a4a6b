/*
 * Reads arbitrator contact rows from a legacy database and turns each row into an immutable
 * record. ListAsync hands Parser and SqlStatement to LegacyParser.ListAsync, which calls Parser
 * once per row and yields the records as an async stream. Records whose Id fails WhereIdIsValid
 * are dropped after parsing. The record adds name, address, three phone slots, email and an update
 * time to the Id it gets from LegacyRecord<long>.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

partial record Contact_Arbitrator : LegacyRecord<long>
{
	/// <summary>
	/// No column feeds this property: Parser always sets it to ContactType.Arbitrator, so every
	/// record from this source carries that type.
	/// </summary>
	public required ContactType Type { get; init; }
	public required string FullName { get; init; }
	public required string FirstName { get; init; }
	public required string MiddleName { get; init; }
	public required string LastName { get; init; }
	public required string Prefix { get; init; }
	public required string Suffix { get; init; }
	public required string Address_Line1 { get; init; }
	public required string Address_Line2 { get; init; }
	public required string Address_City { get; init; }
	public required string Address_Region { get; init; }
	public required string Address_PostalCode { get; init; }
	public required string Phone1 { get; init; }
	public required string Phone1_Type { get; init; }
	public required string Phone1_Ext { get; init; }
	public required string Phone2 { get; init; }
	public required string Phone2_Type { get; init; }
	public required string Phone2_Ext { get; init; }
	public required string Phone3 { get; init; }
	public required string Phone3_Type { get; init; }
	public required string Phone3_Ext { get; init; }
	public required string Email { get; init; }
	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// Keeps whatever the base display builds and appends FullName to its data, so the debugger
	/// shows the contact's name next to it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FullName);

	/// <summary>
	/// Builds one record from the current row, reading Id as a long, the text fields as strings and
	/// Updated_At through Modified, all from the context.
	/// </summary>
	private static Contact_Arbitrator Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong(Columns.Id),
			Type = ContactType.Arbitrator,
			FullName = Context.TryParseString(Columns.FullName, true),
			FirstName = Context.TryParseString(Columns.FirstName, true),
			MiddleName = Context.TryParseString(Columns.MiddleName, true),
			LastName = Context.TryParseString(Columns.LastName, true),
			Prefix = Context.TryParseString(Columns.Prefix, true),
			Suffix = Context.TryParseString(Columns.Suffix, true),
			Address_Line1 = Context.TryParseString(Columns.Address_Line1, true),
			Address_Line2 = Context.TryParseString(Columns.Address_Line2, true),
			Address_City = Context.TryParseString(Columns.Address_City, true),
			Address_Region = Context.TryParseString(Columns.Address_Region, true),
			Address_PostalCode = Context.TryParseString(Columns.Address_PostalCode, true),
			Email = Context.TryParseString(Columns.Email, true),
			Phone1 = Context.TryParseString(Columns.Phone1, true),
			Phone1_Ext = Context.TryParseString(Columns.Phone1_Ext, true),
			Phone1_Type = Context.TryParseString(Columns.Phone1_Type, true),
			Phone2 = Context.TryParseString(Columns.Phone2, true),
			Phone2_Ext = Context.TryParseString(Columns.Phone2_Ext, true),
			Phone2_Type = Context.TryParseString(Columns.Phone2_Type, true),
			Phone3 = Context.TryParseString(Columns.Phone3, true),
			Phone3_Ext = Context.TryParseString(Columns.Phone3_Ext, true),
			Phone3_Type = Context.TryParseString(Columns.Phone3_Type, true),
			Updated_At = Context.Modified(Columns.Updated_At),
		};

	/// <summary>
	/// Passes the token down to LegacyParser, and the WhereIdIsValid filter runs on records that
	/// are already parsed, so rows with an invalid Id are still read before they are skipped.
	/// </summary>
	public static IAsyncEnumerable<Contact_Arbitrator> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default) =>
		LegacyParser
			.ListAsync(ConnectionString, ConnectionType, Parser, SqlStatement, Token)
			.WhereIdIsValid();
}
