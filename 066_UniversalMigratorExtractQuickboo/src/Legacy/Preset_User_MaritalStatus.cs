/*
 * Maps each row of the presets table to a marital-status option whose Id and Subject come from the
 * ms_id column and whose Description is constant text. ListAsync supplies Parser to
 * LegacyParser.ListAsync, drops records whose Id is blank and removes repeated records.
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
	
	
	internal record  Preset_User_MaritalStatus : PresetOptions
	{
		private static Preset_User_MaritalStatus Parser(DataReaderParserContext Context)
		{
			// Kept in a local so Id and Subject hold the identical value.
			string Id = Context.TryParseString("ms_id");
			return new Preset_User_MaritalStatus()
			{
				Id = Id,
				Subject = Id,
				Description = "User's Marital Status",
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_User_MaritalStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from presets";
			// Distinct compares whole records, so several rows carrying one ms_id yield a single
			// option.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
