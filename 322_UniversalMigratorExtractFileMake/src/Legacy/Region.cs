using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	/// <summary>
	/// One state or province row, linked to its country through CountryId.
	/// </summary>
	record Region : AuditRecord
	{
		public required bool IsActive { get; init; }

		public required string? Name { get; init; }

		public required string? ReferenceCode { get; init; }

		public required string? Notes { get; init; }

		public required string? CountryId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(
			Name);

		/// <summary>
		/// CountryId is read from LocationID_pk, the raw column name, not from the CountryId alias
		/// in the query.
		/// </summary>
		static private Region Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.Id(),
				Created_At = Context.Created_At(),
				Updated_At = Context.Updated_At(),
				Created_By = Context.Created_By(),
				Updated_By = Context.Updated_By(),
				IsActive = Context.IsActive(),
				Name = Context.TryParseString("Name"),
				ReferenceCode = Context.TryParseString("ReferenceCode"),
				Notes = Context.Notes(),
				CountryId = Context.TryParseString("LocationID_pk"),
			};

		/// <summary>
		/// Streams every StateProvince row without filtering, including inactive ones.
		/// </summary>
		static public IAsyncEnumerable<Region> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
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
