/*
 * Produces a military-status option for each row of the presets table, with Id and Subject both
 * taken from ms_id and a fixed Description. ListAsync gives Parser to LegacyParser.ListAsync and
 * then filters out blank Ids and duplicate records before returning the stream.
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
	
	
	internal record  Preset_User_MilitaryStatus : PresetOptions
	{
		private static Preset_User_MilitaryStatus Parser(DataReaderParserContext Context)
		{
			// Held in a local so the same string is assigned to Id and Subject.
			string Id = Context.TryParseString("ms_id");
			return new Preset_User_MilitaryStatus()
			{
				Id = Id,
				Subject = Id,
				Description = "User's Military Status",
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_User_MilitaryStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from presets";
			// Blank Ids are removed first; Distinct then collapses records that are equal by
			// value, such as two rows with the same ms_id.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
