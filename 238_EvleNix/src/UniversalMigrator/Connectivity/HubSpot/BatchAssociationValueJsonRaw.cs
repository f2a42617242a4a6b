/*
 * Holds one entry of a batch association read: the source object's id, the objects it links to,
 * and paging data for fetching more. Values are set only at init and bound to JSON keys for
 * System.Text.Json.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HubSpot
{
	public record BatchAssociationValueJsonRaw
		: DisplayRecord
	{
		#region Constructors

		// Default constructor

		public BatchAssociationValueJsonRaw() { }

		#endregion

		#region Data

		[JsonPropertyName("from")]
		public IdRecord<string>? From { get; init; }

		[JsonPropertyName("to")]
		public ImmutableArray<AssociationValueJsonRaw>? To { get; init; }

		[JsonPropertyName("paging")]
		public PagingJson? Paging { get; init; }

		#endregion

		#region Debugger support

		/// <summary>
		/// Shows the source id and, as postfix, the next-page cursor. Null is passed when From,
		/// Paging or Next is missing.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder)
					.Id.Add(From?.Id)
					.Postfix.Add(Paging?.Next?.After)
				;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(nameof(BatchAssociationValueJsonRaw));
			builder.Append(" { ");
			if(this.PrintMembers(builder))
				builder.Append(' ');

			builder.Append('}');

			return builder.ToString();
		}

		/// <summary>
		/// Always returns true, so ToString puts a space before the closing brace. A To with no
		/// value prints as empty text, because Nullable ToString returns an empty string when
		/// HasValue is false.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if(base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(From));
			builder.Append(" = ");
			builder.Append(this.From);

			builder.Append(", ");

			builder.Append(nameof(To));
			builder.Append(" = ");
			builder.Append(this.To.ToString());

			builder.Append(", ");

			builder.Append(nameof(Paging));
			builder.Append(" = ");
			builder.Append(this.Paging);

			return true;
		}

		#endregion
	}
}
