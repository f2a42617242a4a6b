/*
 * Company record read from the CRM that keeps every field of CustomObjectJson and changes only its
 * debugger display.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HubSpot
{
	public record CompanyJson
		: CustomObjectJson
	{
		#region Constructors

		// Default constructor

		public CompanyJson() { }

		#endregion

		#region Data

		#endregion

		#region Debugger support

		/// <summary>
		/// Adds the company full name from the property bag to whatever the base chain shows,
		/// including the archived status. The name is null when Properties is null.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(this.Properties?.TryGetValue(CustomProperties.Company_FullName))
				;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(nameof(CompanyJson));
			builder.Append(" { ");
			if(this.PrintMembers(builder))
				builder.Append(' ');

			builder.Append('}');

			return builder.ToString();
		}

		/// <summary>
		/// Passes the base result through, so the text lists only the inherited members.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			return base.PrintMembers(builder);
		}

		#endregion
	}
}
