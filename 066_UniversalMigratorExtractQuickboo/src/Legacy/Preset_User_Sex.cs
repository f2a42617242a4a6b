/*
 * Creates a sex option for each row of the presets table, filling Id and Subject from se_id and
 * setting a constant Description. ListAsync passes Parser to LegacyParser.ListAsync and removes
 * records whose Id is blank as well as duplicate records.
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
	
	
	internal record  Preset_User_Sex : PresetOptions
	{
		private static Preset_User_Sex Parser(DataReaderParserContext Context)
		{
			// Read into a local once so both Id and Subject use it.
			string Id = Context.TryParseString("se_id");
			return new Preset_User_Sex()
			{
				Id = Id,
				Subject = Id,
				Description = "User's Sex",
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_User_Sex> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from presets";
			// Distinct uses record value equality, so repeated se_id rows reduce to one option
			// after the blank-Id filter.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
