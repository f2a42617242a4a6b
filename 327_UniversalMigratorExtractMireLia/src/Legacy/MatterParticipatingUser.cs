/*
 * Reads every row of the matter-staff table into records that pair a matter id with a staff code;
 * that pair also forms the record's key.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// One staff member who works on a matter, keyed by the matter and the staff code.
/// </summary>
internal record MatterParticipatingUser : LegacyRecord<(string Matter_Id, string Staff_Id)>
{
	public required long Matter_Id { get; init; }
	public required string Staff_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Staff_Id);

	private static MatterParticipatingUser Parser(DataReaderParserContext Context)
	{
		var Matter_Id = Context.TryParseLong(MatterParticipatingUserFieldNames.Matter_Id);
		// A missing staff code becomes an empty string, so Staff_Id is never null and the key
		// always has both parts.
		var Staff_Id = Context.TryParseString(MatterParticipatingUserFieldNames.Staff_Id, true) ?? string.Empty;

		// The key holds the matter id as text while Matter_Id keeps the number; for example,
		// matter 42 with staff ABC gives the key ("42", "ABC").
		return new() { Id = ($"{Matter_Id}", Staff_Id), Matter_Id = Matter_Id, Staff_Id = Staff_Id };
	}

	public static IAsyncEnumerable<MatterParticipatingUser> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync<MatterParticipatingUser>(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {TableNames.MatterParticipatingUser}", Token);
}
