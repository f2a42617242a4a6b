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
	
	
	/// <summary>Represents a preset tax code</summary>
	internal record  Preset_TaxCode : LegacyBase
	{
		/// <summary>Gets the reference code</summary>
		public required string ReferenceCode { get; init; }
		
		/// <summary>Gets the subject</summary>
		public required string Subject { get; init; }
		
		/// <summary>Gets the description</summary>
		public required string Description { get; init; }
		
		/// <summary>Gets whether the object is active</summary>
		public required bool IsActive { get; init; }
		
		/// <summary>Gets whether the object is taxable</summary>
		public required bool IsTaxable { get; init; }
		
		/// <summary>
		/// Maps one row of the preset_tax_code table to a record; each column name here must match
		/// the table as queried below.
		/// </summary>
		private static Preset_TaxCode Parser(DataReaderParserContext Context)
		{
			// ReferenceCode goes through Name while Subject and Description go through
			// TryParseString, so the code column gets different handling from the other text
			// columns.
			return new Preset_TaxCode()
			{
				Id = Context.TryParseString("preset_tax_code_id"),
				IsActive = Context.IsActive("preset_tax_code_available_num"),
				IsTaxable = Context.TryParseBool("preset_tax_code_is_taxable"),
				ReferenceCode = Context.Name("preset_tax_code_code"),
				Subject = Context.TryParseString("preset_tax_code_code_name"),
				Description = Context.TryParseString("preset_tax_code_code_desc"),
				Created_At = Context.Created_At("predefined_tax_code_xtimestamp"),
				Updated_At = Context.Updated_At("preset_tax_code_last_updated"),
			};
		}
		
		/// <summary>Lists all presets</summary>
		/// <param name="ConnectionString">Specifies the connection string</param>
		/// <param name="ConnectionCategory">Specifies the datatabase connection type</param>
		/// <param name="Token">Specifies the asynchronous cancellation token</param>
		public static IAsyncEnumerable<Preset_TaxCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, CancellationToken Token = default)
		{
			// Selects every column, so a column renamed or dropped in the legacy table surfaces
			// only when the parser reads it.
			string SQL = "select * from preset_tax_code";
			// Rows with a blank Id are dropped, then Distinct removes duplicates using record
			// value equality over every property, not just Id.
			return LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, SQL, Token).Where(x => x.Id.IsNotBlank()).Distinct();
		}
	}
}
