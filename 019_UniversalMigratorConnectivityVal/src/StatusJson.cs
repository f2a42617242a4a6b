using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// Case status description
    /// </summary>
	public record StatusJson : TitleReferenceJson 
	{
        /// <summary>
        /// Color for pages that make Cases of this type
        /// </summary>
        public string Color
        { 
            get; init;
        }

        /// <summary>
        /// Whether cases of this type can be opened currently
        /// </summary>
        public bool Active
        { 
            get; init;
        }

        #region Format

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger view marks the entry as enabled or disabled from Active, on top of
            // whatever the base title reference shows.
            return base.GetDebuggerDisplayBuilder(Builder)
                                        .Status.IsEnabled(Active);
        }

        /// <inheritdoc/>
        public override string ToString()
		{
			var x = new System.Text.StringBuilder();
			x.Append(nameof(StatusJson));
			x.Append(" { ");
			// PrintMembers returns whether anything was written; the space is added only then, to
			// match the other records' output.
			if (PrintMembers(x))
				x.Append(' ');
			x.Append('}');
			return x.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// The base title reference prints first; the comma is written only when it produced
			// members, so no leading separator appears.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append($"{nameof(Color)} = ").Append(Color); builder.Append(", ");
			// Active is last and has no trailing separator; adding a member after it means adding
			// the comma here.
			builder.Append($"{nameof(Active)} = ").Append(Active);
			return true;
		}

		#endregion

	}
}
