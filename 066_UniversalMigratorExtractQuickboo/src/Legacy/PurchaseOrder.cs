/*
 * Maps each row of the hconordr table to a purchase order record that carries only an id and two
 * timestamps. ListAsync gives Parser to LegacyParser.ListAsync and returns that stream unchanged,
 * so unlike the preset lists it applies no blank-Id filter and no duplicate removal.
 */
#pragma warning disable

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy
{
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
	using UniversalMigrator.Storage;
	using UniversalMigrator.Storage.Legacy;
	
	
	/// <summary>Represents a purchase order</summary>
	internal record  PurchaseOrder : LegacyBase
	{
		/// <summary>
		/// Adds nothing of its own; the debugger text is exactly what the base record builds.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder);
		}
		
		private static PurchaseOrder Parser(DataReaderParserContext Context)
		{
			// The Id comes through Context.Id rather than TryParseString, the only parser here
			// that reads its id that way.
			return new PurchaseOrder()
			{
				Id = Context.Id("cono"),
				Created_At = Context.Created_At("predefined_tax_code_xtimestamp"),
				Updated_At = Context.Updated_At("preset_tax_code_last_updated"),
			};
		}
		
		/// <summary>Lists all purchase orders</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionType">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<PurchaseOrder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string SQL = "select * from hconordr";
			// Returned directly, so every row the parser produces reaches the caller, including
			// repeats and rows with blank ids.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}
	}
}
