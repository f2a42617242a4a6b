/*
 * Holds one dated entry of a case type: a label, a title reference and an order number. ToString
 * rebuilds record-style text by calling PrintMembers, which prints the base members before its
 * own.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// A description of the type of a case
    /// </summary>
	public record CaseTypeGetJsonCaseDate : JsonRecord<string>
	{
        /// <summary>
        /// Title of the date type
        /// </summary>
        public string Label 
        { 
            get; init;
        }

        /// <summary>
        /// Ordering reference
        /// </summary>
        public TitleReferenceJson DateLable
        { 
            get; init;
        }

        /// <summary>
        /// Ordering number
        /// </summary>
        public long Order
        { 
            get; init;
        }

        #region Format

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Adds Label to the debugger text that the base class builds.
			return base.GetDebuggerDisplayBuilder(Builder)
										.Data.Add(Label);
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			var x = new System.Text.StringBuilder();
			x.Append(nameof(CaseTypeGetJsonCaseDate));
			x.Append(" { ");
			// PrintMembers here always returns true, so the text ends with a space before the
			// brace, e.g. "… Order = 3 }".
			if (PrintMembers(x))
				x.Append(' ');
			x.Append('}');
			return x.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// Adds the comma only when the base class printed something.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append($"{nameof(Label)} = ").Append(Label); builder.Append(", ");
			builder.Append($"{nameof(DateLable)} = ").Append(DateLable); builder.Append(", ");
			// Last member, so no trailing comma.
			builder.Append($"{nameof(Order)} = ").Append(Order);
			return true;
		}

		#endregion

	}
}
