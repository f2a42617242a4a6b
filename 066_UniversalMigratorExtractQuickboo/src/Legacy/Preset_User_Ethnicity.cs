/*
 * Turns each row of the presets table into an ethnicity option whose Id and Subject both hold the
 * et_id value and whose Description is fixed text. ListAsync hands Parser to
 * LegacyParser.ListAsync, then keeps only records whose Id passes IsNotBlank and removes duplicate
 * records from the stream.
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
	
	
	internal record  Preset_User_Ethnicity : PresetOptions
	{
		private static Preset_User_Ethnicity Parser(DataReaderParserContext Context)
		{
			// Read into a local once so Id and Subject receive the same string.
			string Id = Context.TryParseString("et_id");
			return new Preset_User_Ethnicity()
			{
				Id = Id,
				Subject = Id,
				Description = "User's Ethnicity",
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_User_Ethnicity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from presets";
			// Distinct relies on record value equality, so rows repeating an et_id collapse to one
			// option when nothing else in the record differs.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
