/*
 * Call record read from the CRM that adds no fields to CustomObjectJson and changes only how it
 * appears in the debugger.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HubSpot
{
	public record CallJson
		: CustomObjectJson
	{
		#region Constructors

		// Default constructor

		public CallJson() { }

		#endregion

		#region Data

		#endregion

		#region Debugger support

		/// <summary>
		/// Shows the call type, subject and status from the property bag. When Properties is null,
		/// each lookup yields null instead of throwing.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder)
					.Type.Add(this.Properties?.TryGetValue(CustomProperties.Call_Type))
					.Data.Add(this.Properties?.TryGetValue(CustomProperties.Call_Subject))
					.Status.Add(this.Properties?.TryGetValue(CustomProperties.Call_Status))
				;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(nameof(CallJson));
			builder.Append(" { ");
			if(this.PrintMembers(builder))
				builder.Append(' ');

			builder.Append('}');

			return builder.ToString();
		}

		/// <summary>
		/// Adds no members, so the text is the base list alone. Whether ToString adds a space
		/// before the brace follows the base's return value.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			return base.PrintMembers(builder);
		}

		#endregion
	}
}
