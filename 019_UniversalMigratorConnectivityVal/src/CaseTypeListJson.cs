using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// Case type description
    /// </summary>
	public record CaseTypeListJson : JsonRecord<string>
	{
        /// <summary>
        /// Whether cases of this type can be opened
        /// </summary>
        public bool Active
        { 
            get; init; 
        }

        /// <summary>
        /// User-visible name of the case type
        /// </summary>
        public string CaseType
        { 
            get; init;
        }

        /// <summary>
        /// Short decsription (used for headers only)
        /// </summary>
        public string Header
        { 
            get; init;
        }

        /// <summary>
        /// Extended description
        /// </summary>
        public string Description
        {
            get; init;
        }

        #region Format

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Both the header and the active state go into the debugger view, so inactive types
			// can be told apart without expanding the record.
			return base.GetDebuggerDisplayBuilder(Builder)
										.Data.Add(Header)
										.Status.IsEnabled(Active);
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			var x = new System.Text.StringBuilder();
			x.Append(nameof(CaseTypeListJson));
			x.Append(" { ");
			// The trailing space depends on PrintMembers reporting output, so an empty member list
			// still renders as braces only.
			if (PrintMembers(x))
				x.Append(' ');
			x.Append('}');
			return x.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// Base members come first; the comma is appended only when the base wrote something,
			// avoiding a leading separator.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			// Members print in declaration order, Active first, so logs line up with the property
			// list.
			builder.Append($"{nameof(Active)} = ").Append(Active); builder.Append(", ");
			builder.Append($"{nameof(CaseType)} = ").Append(CaseType); builder.Append(", ");
			builder.Append($"{nameof(Header)} = ").Append(Header); builder.Append(", ");
			// Description is last and ends without a separator; a new member placed after it needs
			// the comma moved here.
			builder.Append($"{nameof(Description)} = ").Append(Description);
			return true;
		}

		#endregion

	}
}
