/*
 * Describes one link between two contacts, each with its own role, and loads such links from the
 * legacy relate table through Parser and LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	record Relationship : AuditRecord
	{
		public required bool IsActive { get; init; }

		public required string? Contact1_Id { get; init; }

		public required string? Contact1_Role { get; init; }

		public required string? Contact2_Id { get; init; }

		public required string? Contact2_Role { get; init; }

		/// <summary>
		/// Adds nothing to the base display, so a relationship shows only what the AuditRecord
		/// display gives.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

		/// <summary>
		/// The query selects the contact ids without aliases, so Parser reads them by their raw
		/// names Contact1_Id_pf and Contact2_Id_pf; renaming the properties does not change which
		/// columns are read.
		/// </summary>
		static private Relationship Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.Id("Id"),
				Created_At = Context.Created_At("Created_At"),
				Updated_At = Context.Updated_At("Updated_At"),
				Created_By = Context.Created_By("Created_By"),
				Updated_By = Context.Updated_By("Updated_By"),
				IsActive = Context.IsActive("IsActive"),
				Contact1_Id = Context.TryParseString("Contact1_Id_pf"),
				Contact2_Id = Context.TryParseString("Contact2_Id_pf"),
				Contact1_Role = Context.TryParseString("Contact1_Role"),
				Contact2_Role = Context.TryParseString("Contact2_Role"),
			};

		static public IAsyncEnumerable<Relationship> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Only rows whose raw A_t_Type is 'relate' are kept; the same column is also selected
			// as Kind.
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
					[Contact1_Id_pf], 
					[Contact2_Id_pf], 
					[Contact1_Role], 
					[Contact2_Role] 
				from [fmp12_3].[dbo].[relate] where [A_t_Type] = 'relate'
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
