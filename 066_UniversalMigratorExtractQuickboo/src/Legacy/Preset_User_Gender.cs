/*
 * Builds a gender option from each row of the presets table, copying gn_id into both Id and
 * Subject and attaching a fixed Description. ListAsync passes Parser to LegacyParser.ListAsync and
 * then strips records with a blank Id and duplicate records.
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
	
	
	internal record  Preset_User_Gender : PresetOptions
	{
		private static Preset_User_Gender Parser(DataReaderParserContext Context)
		{
			// Captured in a local so the same value fills both Id and Subject.
			string Id = Context.TryParseString("gn_id");
			return new Preset_User_Gender()
			{
				Id = Id,
				Subject = Id,
				Description = "User's Gender",
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_User_Gender> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from presets";
			// The IsNotBlank filter runs before Distinct, so only records with a non-blank Id are
			// compared by value equality.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
