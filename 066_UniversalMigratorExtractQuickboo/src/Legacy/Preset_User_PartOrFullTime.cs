/*
 * Converts each presets row into a part-or-full-time option whose Id and Subject both carry the
 * pft_id value and whose Description is fixed. ListAsync routes Parser through
 * LegacyParser.ListAsync and then discards records with a blank Id and duplicate records.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
	using UniversalMigrator.Storage;
	using UniversalMigrator.Storage.Legacy;
	
	
	internal record  Preset_User_PartOrFullTime : PresetOptions
	{
		private static Preset_User_PartOrFullTime Parser(DataReaderParserContext Context)
		{
			// Stored in a local so Id and Subject receive the same value.
			string Id = Context.TryParseString("pft_id");
			return new Preset_User_PartOrFullTime()
			{
				Id = Id,
				Subject = Id,
				Description = "User's Part Or Full Time",
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_User_PartOrFullTime> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from presets";
			// Because Subject mirrors Id and Description is constant, Distinct removes rows that
			// repeat a pft_id when no other record member differs.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
