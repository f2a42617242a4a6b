/*
 * Communication record read from the CRM that has no fields beyond CustomObjectJson and differs
 * only in its debugger display.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HubSpot
{
	public record CommunicationJson
		: CustomObjectJson
	{
		#region Constructors

		// Default constructor

		public CommunicationJson() { }

		#endregion

		#region Data

		#endregion

		#region Debugger support

		/// <summary>
		/// Puts the first and last name from the property bag into the data slot as two values. A
		/// null Properties passes null for both.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(
						this.Properties?.TryGetValue(CustomProperties.Person_FirstName),
						this.Properties?.TryGetValue(CustomProperties.Person_LastName)
						)
				;
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append(nameof(CommunicationJson));
			builder.Append(" { ");
			if(this.PrintMembers(builder))
				builder.Append(' ');

			builder.Append('}');

			return builder.ToString();
		}

		/// <summary>
		/// Returns the base result unchanged, so ToString's spacing matches the base's.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			return base.PrintMembers(builder);
		}

		#endregion
	}
}
