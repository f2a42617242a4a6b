/*
 * Reads the links between matters and contacts from a legacy database as
 * MatterParticipatingContact records. ListAsync passes its query, the connection details and the
 * private Parser to LegacyParser.ListAsync and returns the resulting async stream. Parser maps one
 * DataReaderParserContext to one record.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// Each record has its own long Id and pairs a Matter_Id with a Contact_Id. It also carries the
/// people and system type values and the audit fields.
/// </summary>
internal record MatterParticipatingContact : LegacyRecord<long>
{
    
    /// <summary>
    /// Read through the same a.an.tj() call that Matter's Parser uses for Matter.Id, so the two can
    /// be matched on that value.
    /// </summary>
    public required long Matter_Id { get; init; }
	public required long Contact_Id { get; init; }
	public required string? People_Type { get; init; }
	public required long System_Type { get; init; }
	public required DateTime? Created_At { get; init; }
	public required string? Created_By { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string? Updated_By { get; init; }

    /// <summary>
    /// Shows Matter_Id as data in the debugger display, on top of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Matter_Id);
	}

	private static MatterParticipatingContact Parser(DataReaderParserContext Context)
	{
		var unused = Context.TryParseString(a.an.vl());
		return new()
		{
			Id = Context.TryParseLong(a.an.vm()),
			People_Type = Context.TryParseString(a.an.abk()),
			System_Type = Context.TryParseLong(a.an.abl()),
			Matter_Id = Context.TryParseLong(a.an.tj()),
			Contact_Id = Context.TryParseLong(a.an.xc()),
			Created_At = Context.TryParseDateTime(a.an.ts()).OldIsNull(null),
			Created_By = Context.TryParseString(a.an.tt()),
			Updated_At = Context.TryParseDateTime(a.an.tu()).OldIsNull(null),
			Updated_By = Context.TryParseString(a.an.tv()),
		};
	}

	/// <summary>
	/// Returns the stream from LegacyParser.ListAsync unchanged, with Token passed through.
	/// </summary>
	public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Queries
		string query = a.an.abm();
        
		return LegacyParser.ListAsync(
				ConnectionString: ConnectionString,
				ConnectionType: ConnectionType,
				Parser: Parser,
				Query: query,
				Token: Token
		);
	}
}
