/*
 * Common shape of a CRM object read from the API: the id from IdRecord, an archived flag, a
 * string-to-string property bag, and creation and update times. The call, communication and
 * company records derive from it and pick their display values out of Properties by key. Each
 * field is bound to its JSON name and set only at init.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HubSpot
{
	public record CustomObjectJson
		: IdRecord<string>
	{
		#region Constructors

		// Default constructor

		public CustomObjectJson() { }

		#endregion

		#region Data

		// https://developers.hubspot.com/docs/reference/api/crm/objects/companies#archived-properties

		[JsonPropertyName("archived")]
		public bool Archived { get; init; }

		/// <summary>
		/// Every value is kept as a string. The dictionary stays null when the JSON has no
		/// "properties" key.
		/// </summary>
		[JsonPropertyName("properties")]
		public ImmutableDictionary<string, string>? Properties { get; init; }

		[JsonPropertyName("createdAt")]
		public DateTimeOffset? CreatedAt { get; init; }

		[JsonPropertyName("updatedAt")]
		public DateTimeOffset? UpdatedAt { get; init; }

		#endregion

		#region Debugger support

		/// <summary>
		/// Marks the archived status on top of the base's entries. Subclasses then add their own
		/// entries after this.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder)
					.Status.IsArchived(this.Archived)
				;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(nameof(CustomObjectJson));
			builder.Append(" { ");
			if(this.PrintMembers(builder))
				builder.Append(' ');

			builder.Append('}');

			return builder.ToString();
		}

		/// <summary>
		/// Appends Archived, Properties and both dates after the base list, with a comma only if
		/// the base wrote something. An unset date prints as empty text. Returning true makes
		/// ToString add a space before the brace.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if(base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append(nameof(Archived));
			builder.Append(" = ");
			builder.Append(this.Archived);

			builder.Append(", ");

			builder.Append(nameof(Properties));
			builder.Append(" = ");
			builder.Append(this.Properties);

			builder.Append(", ");

			builder.Append(nameof(CreatedAt));
			builder.Append(" = ");
			builder.Append(this.CreatedAt.ToString());

			builder.Append(", ");

			builder.Append(nameof(UpdatedAt));
			builder.Append(" = ");
			builder.Append(this.UpdatedAt.ToString());

			return true;
		}

		#endregion
	}
}
