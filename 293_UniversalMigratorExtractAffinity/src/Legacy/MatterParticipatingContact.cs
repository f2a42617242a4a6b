/*
 * Loads the links between matters and contacts from a legacy database. A matter is referenced by
 * its string code and a contact by its numeric Contact_Id. Parser builds one record from the
 * current row through the context, and ListAsync passes Parser and the bj.aph query text to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using a;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record MatterParticipatingContact : LegacyRecord<long>
{
	public required string MatterReferenceCode { get; init; }

	public required long Contact_Id { get; init; }

	public required string Contact_Role { get; init; }

	/// <summary>
	/// Filled by the context's TryParseBoolYN rather than a plain boolean read.
	/// </summary>
	public required bool IsActive { get; init; }

	public required long DisplayOrder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(MatterReferenceCode);
	}

	private static MatterParticipatingContact Parser(DataReaderParserContext Context)
	{
		return new MatterParticipatingContact
		{
			Id = Context.TryParseLong(bj.apd()),
			MatterReferenceCode = Context.TryParseString(bj.aix(), true),
			Contact_Id = Context.TryParseLong(bj.abp()),
			Contact_Role = Context.TryParseString(bj.ape(), true),
			IsActive = Context.TryParseBoolYN(bj.apf()),
			DisplayOrder = Context.TryParseLong(bj.apg())
		};
	}

	/// <summary>
	/// Token defaults to CancellationToken.None, so a caller that passes nothing cannot cancel the
	/// listing.
	/// </summary>
	public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string sql = bj.aph();
		return LegacyParser.ListAsync<MatterParticipatingContact>(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
