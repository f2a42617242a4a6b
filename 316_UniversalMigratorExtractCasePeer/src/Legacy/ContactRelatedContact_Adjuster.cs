/*
 * Reads legacy rows that link a company contact to a related person contact. ListAsync passes the
 * Parser and a comma-joined field list to LegacyParser.ListAsync, which streams the rows back
 * asynchronously as immutable records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Cross-references between a company contact and a related contact (usually a person).
/// </summary>
internal partial record ContactRelatedContact_Adjuster : LegacyRecord<long>
{
	public required long CompanyContactId { get; init; }

	public required long PersonContactId { get; init; }

	public required DateTime Created_At { get; init; }

	public required DateTime Updated_At { get; init; }

	/// <summary>
	/// Adds nothing beyond the base display, so the debugger view shows only what LegacyRecord
	/// supplies.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	[Parser]
	private static ContactRelatedContact_Adjuster Parser(DataReaderParserContext Context)
	{
		var result = new ContactRelatedContact_Adjuster()
		{
			Id = Context.Id(),
			CompanyContactId = Context.ContactId(),
			PersonContactId = Context.ContactId("PersonContactId"),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At(),
		};
		return result;
	}

	public static IAsyncEnumerable<ContactRelatedContact_Adjuster> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var name = Adjuster_Fields.Join(", ");
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, name, Token);
		return result;
	}
}
