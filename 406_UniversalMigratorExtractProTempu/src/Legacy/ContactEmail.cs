/*
 * Reads contact data values from the legacy database, one record per contact, linked matter and
 * data entry. ListAsync gives a fixed join query and Parser to LegacyParser, and Parser builds
 * each record by column position.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProTempus.Legacy;

internal record ContactEmail : LegacyRecord<(string, string, string)>
{
	public required string Contact_Id { get; init; }
	public required string Matter_Id { get; init; }
	public required string Data_Name { get; init; }
	public required string DataVal { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Builds the composite Id from columns 0 to 2, then reads those same columns again into the
	/// named properties, so changing the select order shifts both.
	/// </summary>
	static ContactEmail Parser(global::System.Data.DataReaderParserContext Context)
	{
		var f1 = Context.TryParseString(0, true);
		var f2 = Context.TryParseString(1, true);
		var f3 = Context.TryParseString(2, true);
		return new ContactEmail
		{
			Id = (f1, f2, f3),
			Contact_Id = Context.TryParseString(0, true),
			Matter_Id = Context.TryParseString(1, true),
			Data_Name = Context.TryParseString(2, true),
			DataVal = Context.TryParseString(3, true),
		};
	}

	public static IAsyncEnumerable<ContactEmail> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The join through ltcontact_matters repeats a contact's data rows once for each linked
		// matter; only active contacts, undeleted matters and non-null values are kept.
		var RawQuery = "select c.ContactID as Contact_ID, m.Index_Number as Matter_ID, cd.dataName, cd.DataVal from LTCONTACT c join ltcontact_matters cm on cm.ContactID = c.ContactID join ltmatter m on m.MatterID = cm.MatterID join ltcontact_data cd on cd.ContactID = c.ContactID WHERE c.active = 1 AND m.deleted = 0 AND cd.DataVal is not null";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, RawQuery, Token);
	}
}
