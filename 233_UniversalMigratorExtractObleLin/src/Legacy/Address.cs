/*
 * Maps a legacy address row into a record keyed by its key field and address type, and lists such
 * records asynchronously. ListAsync passes the private Parser and a Location.Address to
 * LegacyParser.ListAsync. Parser reads KeyField and AddressType twice: once into the tuple Id and
 * once into the separate KeyFieldId and AddressType properties. It reads every other column as a
 * string.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;

using _D_=UniversalMigrator.Storage.Legacy.LegacyParser;
using _fb_=System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

/// <summary>
/// The key is a pair, so rows with the same key field but different address types get distinct Ids,
/// for example (42, "A") and (42, "B").
/// </summary>
internal record Address : LegacyRecord<(Int64 KeyField, String AddressType)>
{
	public required Int64 KeyFieldId {get;init;}
	public required String AddressType {get;init;}
	public required String? AttentionTo {get;init;}
	public required String? Street_1 {get;init;}
	public required String? Street_2 {get;init;}
	public required String? Street_3 {get;init;}
	public required String? Street_4 {get;init;}
	public required String? Street_5 {get;init;}
	public required String? Street_6 {get;init;}
	public required String? City {get;init;}
	public required String? Region {get;init;}
	public required String? Zip {get;init;}
	public required String? Country {get;init;}

	/// <summary>
	/// Only Street_1 is added to the data part, so the other address lines do not appear in the
	/// debugger display.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Street_1)
			;

	/// <summary>
	/// The Id tuple reads KeyField with TryParseLong, while KeyFieldId reads the same column with
	/// the KeyFieldId helper. The ! operators only silence nullability warnings; nothing here
	/// checks that KeyField or AddressType hold a value.
	/// </summary>
	private static new Address Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = (Context.TryParseLong(Names.Fields.KeyField)!, Context.TryParseString(Names.Fields.AddressType, true)!),
			KeyFieldId = Context.KeyFieldId(Names.Fields.KeyField),
			AddressType = Context.TryParseString(Names.Fields.AddressType, true)!,
			AttentionTo = Context.TryParseString(Names.Fields.AttentionTo, true),
			Street_1 = Context.TryParseString(Names.Fields.Street_1, true),
			Street_2 = Context.TryParseString(Names.Fields.Street_2, true),
			Street_3 = Context.TryParseString(Names.Fields.Street_3, true),
			Street_4 = Context.TryParseString(Names.Fields.Street_4, true),
			Street_5 = Context.TryParseString(Names.Fields.Street_5, true),
			Street_6 = Context.TryParseString(Names.Fields.Street_6, true),
			City = Context.TryParseString(Names.Fields.City, true),
			Region = Context.TryParseString(Names.Fields.Region, true),
			Zip = Context.TryParseString(Names.Fields.Zip, true),
			Country = Context.TryParseString(Names.Fields.Country, true),
		};

	/// <inheritdoc cref="LegacyParser.ListAsync{T}(string, Storage.DatabaseConnectionType, DataReaderParserFactory{T, DataReaderParserContext}, string, System.Threading.CancellationToken)" />
	new public static IAsyncEnumerable<Address> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		=> _D_.ListAsync(
			ConnectionString, ConnectionType, Parser,
			new Location.Address(),
			Token
		);
}
