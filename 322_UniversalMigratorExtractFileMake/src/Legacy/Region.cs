/*
 * Describes one state or province row of the legacy export and loads such rows. ListAsync selects
 * from the StateProvince table with the audit columns aliased to the names Parser reads, and
 * LegacyParser.ListAsync yields the Region records built by Parser.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	record Region : AuditRecord
	{
		public required bool IsActive { get; init; }

		public required string? Name { get; init; }

		public required string? ReferenceCode { get; init; }

		public required string? Notes { get; init; }

		public required string? CountryId { get; init; }

		/// <summary>
		/// The debugger display adds only Name to the base display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(
			Name);

		/// <summary>
		/// Each field is read under the name that the query gives it (CountryId is its alias of
		/// LocationID_pk).
		/// </summary>
		static private Region Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.Id("Id"),
				Created_At = Context.Created_At("Created_At"),
				Updated_At = Context.Updated_At("Updated_At"),
				Created_By = Context.Created_By("Created_By"),
				Updated_By = Context.Updated_By("Updated_By"),
				IsActive = Context.IsActive("IsActive"),
				Name = Context.TryParseString("Name"),
				ReferenceCode = Context.TryParseString("ReferenceCode"),
				Notes = Context.Notes("Notes"),
				CountryId = Context.TryParseString("CountryId"),
			};

		static public IAsyncEnumerable<Region> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// There is no where clause, so each StateProvince row becomes a Region, including rows
			// whose IsActive is false.
			var Command =
				"""
				select 
					[__P] as [Id], 
					[R_m_Create_pm] [Created_At], 
					[R_m_Modify_pm] [Updated_At], 
					[A_t_Type] [Kind], 
					[R_t_CreateAcct_pm] [Created_By], 
					[R_t_ModifyAcct_pm] [Updated_By], 
					[F_n_Active] [IsActive], 
					[A_n_Sequence] [Sequence], 
					[Name], 
					[A_t_Notes] [Notes], 
					[ReferenceCode], 
					[LocationID_pk] [CountryId] 
				from [fmp12_3].[dbo].[StateProvince]
				""";

			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				Command,
				Token);
		}
	}
}
