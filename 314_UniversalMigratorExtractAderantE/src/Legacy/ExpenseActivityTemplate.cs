/*
 * Reads ACT_TEMPL rows through LegacyParser.ListAsync and turns each into an immutable
 * ExpenseActivityTemplate with the private Parser, which pulls columns from a
 * DataReaderParserContext. ListAsync hands Parser and the query text to the shared storage layer
 * and returns an async stream, so no rows are read until the caller enumerates it. The remaining
 * members give value-based equality, hashing, text output and copying over the six properties
 * declared here. Each of them first defers to the LegacyRecord base, so base members take part
 * too.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record ExpenseActivityTemplate : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
	{
		public required string DisplayNumber { get; init; }
		public required string Description { get; init; }
		public required string UnitName { get; init; }
		public required bool Allow_Hard { get; init; }
		public required bool Allow_Soft { get; init; }
		public required DateTime? Updated_At { get; init; }

		/// <summary>
		/// Starts from the base display and appends only Description to its Data.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);

		/// <summary>
		/// Id and DisplayNumber both come from Long_Code, so the two always hold the same text. The
		/// ! only silences nullable warnings and adds no runtime check.
		/// </summary>
		private static ExpenseActivityTemplate Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.TryParseString(Columns.Long_Code)!,
			DisplayNumber = Context.TryParseString(Columns.Long_Code)!,
			Description = Context.TryParseString(Columns.Description)!,
			UnitName = Context.TryParseString(Columns.Code)!,
			Allow_Hard = Context.TryParseBoolYN(Columns.Allow_Hard),
			Allow_Soft = Context.TryParseBoolYN(Columns.Allow_Soft),
			Updated_At = Context.Last_Modified(Expense_Window_Columns.Last_Modified)
		};

		/// <summary>
		/// Unlike the bills-based records, this passes a full SELECT statement rather than a bare
		/// name. The cancellation token goes straight through to LegacyParser.
		/// </summary>
		public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "select * from ACT_TEMPL", Token);

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			_ = stringBuilder.Append("ExpenseActivityTemplate");
			_ = stringBuilder.Append(" {");
			// PrintMembers here always returns true, so a space is always written before the
			// closing brace. A null Updated_At prints nothing after "Updated_At = ", because
			// appending a null object adds no text.
			if (PrintMembers(stringBuilder))
			{
				_ = stringBuilder.Append(' ');
			}
			_ = stringBuilder.Append('}');
			return stringBuilder.ToString();
		}
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("DisplayNumber = ");
			builder.Append((object?)(DisplayNumber));
			builder.Append(", Description = ");
			builder.Append((object?)(Description));
			builder.Append(", UnitName = ");
			builder.Append((object?)(UnitName));
			builder.Append(", Allow_Hard = ");
			builder.Append(Allow_Hard.ToString());
			builder.Append(", Allow_Soft = ");
			builder.Append(Allow_Soft.ToString());
			builder.Append(", Updated_At = ");
			builder.Append((object?)((object?)Updated_At));
			return true;
		}
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing. Any
			// property added to Equals must also be mixed in here, so that equal records keep
			// equal hashes.
			unchecked
			{
				int hash = base.GetHashCode();
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(DisplayNumber);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Description);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(UnitName);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Allow_Hard);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(Allow_Soft);
				hash = hash * -1521134295 + System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
				return hash;
			}
		}
		public virtual bool Equals(ExpenseActivityTemplate? other)
		{
			// Reference equality short-circuits. Otherwise other must be non-null, base-equal and
			// match every property declared here.
			return (object)this == other
				|| other is not null
					&& base.Equals(other)
					&& System.Collections.Generic.EqualityComparer<string>.Default.Equals(DisplayNumber, other.DisplayNumber)
					&& System.Collections.Generic.EqualityComparer<string>.Default.Equals(Description, other.Description)
					&& System.Collections.Generic.EqualityComparer<string>.Default.Equals(UnitName, other.UnitName)
					&& System.Collections.Generic.EqualityComparer<bool>.Default.Equals(Allow_Hard, other.Allow_Hard)
					&& System.Collections.Generic.EqualityComparer<bool>.Default.Equals(Allow_Soft, other.Allow_Soft)
					&& System.Collections.Generic.EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At);
		}
		/// <summary>
		/// Copies every property from original, which with-expressions rely on. SetsRequiredMembers
		/// lets it satisfy the required properties without an object initializer.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected ExpenseActivityTemplate(ExpenseActivityTemplate original)
			: base(original)
		{
			DisplayNumber = original.DisplayNumber;
			Description = original.Description;
			UnitName = original.UnitName;
			Allow_Hard = original.Allow_Hard;
			Allow_Soft = original.Allow_Soft;
			Updated_At = original.Updated_At;
		}
		public ExpenseActivityTemplate() : base()
		{
		}
	}

}
