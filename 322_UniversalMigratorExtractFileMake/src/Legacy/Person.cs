/*
 * Describes one person row of the legacy export and loads such rows. ListAsync sends a fixed SQL
 * query that renames the legacy columns to the names Parser reads, and LegacyParser.ListAsync gets
 * Parser and the query and gives back an async sequence of Person records. The audit columns are
 * selected under the same aliases as in Region and Relationship.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	/// <summary>
	/// Id, the created and updated times and the created and updated accounts come from
	/// AuditRecord. Every property below is required, so an initializer must set each one, even
	/// when the value is null.
	/// </summary>
	record Person : AuditRecord
	{
		public required bool IsActive { get; init; }

		public required string? Name_Prefix { get; init; }

		public required string? Name_First { get; init; }

		public required string? Name_Middle { get; init; }

		public required string? Name_Last { get; init; }

		public required string? Name_Suffix { get; init; }

		public required string? Name_Nickname { get; init; }

		/// <summary>
		/// Comes from the generic Custom_DateTime02 column under the alias Anniversary; Birth_Date
		/// likewise comes from Custom_DateTime04.
		/// </summary>
		public required DateOnly? Anniversary { get; init; }

		public required DateOnly? Birth_Date { get; init; }

		public required string? Gender { get; init; }

		public required string? Hobbies { get; init; }

		public required string? Language { get; init; }

		public required string? MaritalStatus { get; init; }

		public required string? Profession { get; init; }

		/// <summary>
		/// Held in the legacy Custom_Char34 column and selected under the alias SSN.
		/// </summary>
		public required string? SSN { get; init; }

		public required string? Notes { get; init; }

		/// <summary>
		/// Appends the first, middle and last names to the base debugger display; prefix, suffix
		/// and nickname are left out of it.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(
			[
				Name_First,
				Name_Middle,
				Name_Last
			]);

		/// <summary>
		/// Reads by the names that the query gives (its aliases), so renaming a select alias breaks
		/// the mapping unless the Parser is changed with it.
		/// </summary>
		static private Person Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.Id("Id"),
				Created_At = Context.Created_At("Created_At"),
				Updated_At = Context.Updated_At("Updated_At"),
				Created_By = Context.Created_By("Created_By"),
				Updated_By = Context.Updated_By("Updated_By"),
				IsActive = Context.IsActive("IsActive"),
				Name_Prefix = Context.TryParseString("Name_Prefix"),
				Name_First = Context.TryParseString("Name_First"),
				Name_Middle = Context.TryParseString("Name_Middle"),
				Name_Last = Context.TryParseString("Name_Last"),
				Name_Suffix = Context.TryParseString("Name_Suffix"),
				Name_Nickname = Context.TryParseString("Name_Nickname"),
				Anniversary = Context.TryParseDateOnly("Anniversary")
					.OldIsNull(),
				Birth_Date = Context.TryParseDateOnly("Birth_Date")
					.OldIsNull(),
				Gender = Context.TryParseString("Gender"),
				Hobbies = Context.TryParseString("Hobbies"),
				MaritalStatus = Context.TryParseString("MaritalStatus"),
				Language = Context.TryParseString("Language"),
				Profession = Context.TryParseString("Profession"),
				SSN = Context.TryParseString("SSN"),
				Notes = Context.Notes("Notes"),
			};

		/// <summary>
		/// Reads every tagged people row in one query, with no paging or ordering, and passes the
		/// token on to LegacyParser.
		/// </summary>
		static public IAsyncEnumerable<Person> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Columns are selected under their own names or under the aliases that the parser reads,
			// and the where clause keeps only rows tagged with the people table path.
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
					[Name_Prefix], 
					[Name_First], 
					[Name_Middle], 
					[Name_Last], 
					[Name_Suffix], 
					[Name_Nickname], 
					[Custom_DateTime02] [Anniversary], 
					[Custom_DateTime04] [Birth_Date], 
					[Gender], 
					[Hobbies], 
					[MaritalStatus], 
					[Language], 
					[Profession], 
					[Custom_Char34] [SSN], 
					[A_t_Notes] [Notes] 
				from [fmp12_3].[dbo].[people] where [C_t_DID] = '/DB/UMWWR.fmp12/people/'
				""";

			// Passing Parser as the row reader ties each record to the aliases in the query above,
			// so the two must change together.
			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				Command,
				Token);
		}
	}
}
