/*
 * Reads matter participant rows from MA_Participants, with an optional contact join, and maps each
 * row into an immutable record keyed by the cn_MatterId column. ListAsync passes the query and the
 * private Parser to LegacyParser.ListAsync, which returns the records as an async stream.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record MatterParticipatingUser : LegacyRecord<string>, IHasMatter, IHasClient
	{
	public required string					ClientCode { get; init; }
	public required string					MatterCode { get; init; }
	public required string					User_Id { get; init; }
	public required	string					Role { get; init; }

	public override DisplayBuilder			GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Role);

	static MatterParticipatingUser			Parser(DataReaderParserContext Context)
		{
		var				Id = Context.RecordId("cn_MatterId");

		return new()
			{
			Id = Id,

			ClientCode = Context.ClientCode("cn_ClientCode"),
			MatterCode = Context.MatterCode("cn_MatterCode"),
			User_Id = Context.UserCode("u_Attorney#cn_Code"),
			Role = Context.TryParseString("cn_Role", true),
			};
		}

	public static IAsyncEnumerable<MatterParticipatingUser>
							ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
		// The left join keeps participants that have no matching contact, so cn_Role can come back
		// null for them. Every column name Parser reads must be selected here under that same
		// name.
		var				SQL = """
		SELECT 
			ma.cn_MatterId,

			ma.cn_ClientCode,
			ma.cn_MatterCode,
			ma.u_Attorney#cn_Code,
			cn_Role

		FROM		MA_Participants		as ma

		left join	cnt					as cn
		on			cn.cn_unique		= ma.u_RelatedContact

		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);	
		}
	}
