/*
 * Lists the links between medical records and matters by mapping each row of
 * SqlListMedicalRelatedMatters through Parser via LegacyParser.
 */
using UniversalMigrator.Extract.Prevail.Legacy.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
	internal record Medical_Related_Matter : LegacyRecord<String>
	{
		public required String? MedicalId { get; init; }

		public required String? MatterId { get; init; }

		private static Medical_Related_Matter Parser(DataReaderParserContext Context)
		{
			// Id and MedicalId are both read from the Medical_ID column, while MatterId comes from
			// Matter_ID.
			return new Medical_Related_Matter
			{
				Id = Context.TryParseId(Resources.Medical_ID),
				MedicalId = Context.TryParseId(Resources.Medical_ID),
				MatterId = Context.TryParseString(Resources.Matter_ID, true)
			};
		}

		public static IAsyncEnumerable<Medical_Related_Matter> ListAsync(
			String ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
		{
			var Sql = Resources.SqlListMedicalRelatedMatters;
			// The cancellation token goes straight through to LegacyParser.ListAsync.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}
	}
}
