using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


using static System.IEnumerableExtensions;
using static UniversalMigrator.Extract.FenteniaCloud.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy
{
	/// <summary>
	/// Represents a row in the [TimeActivityTemplate] table.
	/// </summary>
	/// <remarks>
	/// Based on [UserBillingRate] [FenteniaProdRO].[dbo].[UserBillingRate].
	/// </remarks>
	internal record TimeActivityTemplate :
		BaseRecord,
		IIsSeparator
	{

		/// <inheritdoc/>
		public required bool IsSeparator { get; init; }
		/// <summary>
		/// A monetary charge out rate value; Fentenia stores all monetary values as INT and multiplies by 100, to
		/// avoid float errors.  This is also true of activity cost calculation, which internally rounds to the
		/// pence before persisting, so this value should not be trusted for an exact value.
		/// </summary>
		public required decimal Value { get; init; }    // INT
		/// <inheritdoc/>
		public required string? Description { get; init; }

		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
			;

		/// <summary>
		/// A fields parser.
		/// </summary>
		private static TimeActivityTemplate Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.Id(),
				IsSeparator = Context.IsSeparator(),
				DisplayName = Context.DisplayName(),
				DisplayText = Context.DisplayText(),
				Created_At_Utc = Context.Created_At(),
				Updated_At_Utc = Context.Updated_At(),
				Created_By = Context.Created_By(),
				Updated_By = Context.Updated_By(),
				// template fields
				Description = Context.Description(),
				Value = Context.TryParseDecimal("RateInHundredthsOfAPenny") / 100M,
			};

		/// <summary>
		/// Selects records from the database, excluding separators.
		/// </summary>
		public static IAsyncEnumerable<TimeActivityTemplate> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default
			)
			=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser,
@"
SELECT *
  FROM [FenteniaProdRO].[dbo].[UserBillingRate];
",
				Token)
				.WhereIsNotDefault()
				.WhereIsNotSeparator();

		#region Operators

		/// <inheritdoc/>
		public override string ToString()
		{
			// Uses the same "TypeName { members }" layout as the other legacy records; the closing
			// space is only written when PrintMembers reports that it wrote something.
			var Builder = new StringBuilder();

			Builder.Append(nameof(TimeActivityTemplate));
			Builder.Append(" { ");

			if (this.PrintMembers(Builder))
				Builder.Append(' ');

			Builder.Append('}');

			return Builder.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// The comma separates the base record's members from this record's members and is only
			// written when the base wrote at least one.
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append($"{nameof(IsSeparator)} = ");
			builder.Append(this.IsSeparator.ToString());
			builder.Append($", {nameof(Value)} = ");
			// Value is already divided by 100 in the parser, so the printed figure is the
			// converted rate, not the stored integer; for example, a stored 12345 prints as
			// 123.45.
			builder.Append(this.Value.ToString());
			builder.Append($", {nameof(Description)} = ");
			builder.Append(this.Description);

			// Always true, because IsSeparator is always written.
			return true;
		}
		#endregion

		#region Copy Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TimeActivityTemplate()
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		[SetsRequiredMembers]
		protected TimeActivityTemplate(TimeActivityTemplate original)
			: base(original)
		{
			// Each property declared here must be copied for `with` to keep it. IsSeparator
			// matters most: if it were lost, a copied separator row would no longer be removed by
			// WhereIsNotSeparator.
			this.IsSeparator = original.IsSeparator;
			this.Value = original.Value;
			this.Description = original.Description;
		}
		#endregion
	}
}
