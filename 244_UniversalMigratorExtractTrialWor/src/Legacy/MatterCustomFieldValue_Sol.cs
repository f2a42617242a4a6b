using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy
{
	/// <summary>
	/// The SOL (statute of limitations) details of a matter.
	/// </summary>
	/// <param name="Context">Potential table aliases: <c>cfv</c></param>
	internal record MatterCustomFieldValue_Sol : LegacyRecord<long>
	{
		/// <summary>The ID of a record in the contact table.</summary>
		public required long ClientId { get; init; }
        
		/// <summary>
		/// The ID of a record in the case table.
		/// </summary>
		public required long MatterId { get; init; }
		
		/// <summary>
		/// The SOL_DateDOA custom field value.
		/// </summary>
		public required DateTime? DOA_Date { get; init; }
		
		/// <summary>
		/// The SOL_Date custom field value.
		/// </summary>
		public required DateTime? SOL_Date { get; init; }
		
		/// <summary>
		/// The SOL_Type custom field value.
		/// </summary>
		public required string SOL_Type { get; init; }
		
		/// <summary>
		/// The SOL_Complied custom field value.
		/// </summary>
		public required bool SOL_Complied { get; init; }
		
		/// <summary>
		/// The SOL_CompliedWho custom field value.
		/// </summary>
		public required DateTime? SOL_Complied_At { get; init; }
		
		/// <summary>
		/// The SOL_ExtensionDate custom field value.
		/// </summary>
		public required DateTime? SOL_Extended_Till { get; init; }

		/// <summary>
		/// The debugger view shows the SOL type and date, so records can be told apart when
		/// stepping through a migration.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Type.Add(SOL_Type).Data.Add(SOL_Date);
		}

		/// <summary>
		/// Each date column goes through OldIsNull, so old placeholder dates become null instead of
		/// being carried over as real deadlines.
		/// </summary>
		private static MatterCustomFieldValue_Sol Parser(DataReaderParserContext Context)
		{
			return new()
			{
				Id = Context.TryParseLong("CustomFieldValueID"),
				ClientId = Context.TryParseLong("ClientID"),
				MatterId = Context.TryParseLong("MatterID"),
				DOA_Date = Context.TryParseDateTime("SOL_DateDOA").OldIsNull(),
				SOL_Date = Context.TryParseDateTime("SOL_Date").OldIsNull(),
				SOL_Type = Context.TryParseString("SOL_Type", true)!,
				SOL_Complied = Context.TryParseBool("SOL_Complied"),
				SOL_Complied_At = Context.TryParseDateTime("SOL_CompliedWho").OldIsNull(),
				SOL_Extended_Till = Context.TryParseDateTime("SOL_ExtensionDate").OldIsNull(),
			};
		}

		/// <param name="ConnectionString">The connection string to connect to the app data.</param>
		/// <param name="ConnectionType">The connection type to connect to the app data.</param>
		/// <param name="Token">A cancellation token.</param>
		public static IAsyncEnumerable<MatterCustomFieldValue_Sol> ListAsync
			(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// ClientID and MatterID are aliased from the reference columns, so the parser reads
			// them by those alias names.
			const string RawSql = """
				SELECT
					cfv.CustomFieldValueID
				  , Ref4595 as ClientID
				  , Ref4597 as MatterID
				  , SOL_DateDOA
				  , SOL_Date
				  , SOL_Type
				  , SOL_Complied
				  , SOL_CompliedWho
				  , SOL_ExtensionDate
				FROM custom_SOL_Matter as cfb
				left outer join CustomFieldValue as cfv ON (cfb.UDF_ANSI_NULL = cfv.UDF_ANSI_NULL and cfb.flagIsMatter = cfv.flagIsMatter and cfb.recordID = cfv.recordID and cfb.customFieldID = cfv.customFieldID)
				""";
			// Results stream lazily, so the query runs only when the sequence is enumerated.
			return LegacyParser.ListAsync<MatterCustomFieldValue_Sol>(ConnectionString, ConnectionType, Parser, RawSql, Token);
		}
	}
}
