/*
 * Immutable record describing a custom rate: its type, whether it shows on the invoice, and an
 * optional list of rates; debugger display adds the type to the base display.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.Serialization.JsonIgnoreCondition;
using static System.Text.Json.Serialization.JsonKnownNamingPolicy;

namespace CYNOVIA.Clio.Entities.Json
{
	public record CustomRateJson : JsonRecord
	{
		public CustomRateType Type { get; init; }

		public bool On_Invoice { get; init; }

		/// <summary>
		/// Nullable array, so null means no rates given, distinct from an empty array.
		/// </summary>
		public ImmutableArray<RateJson>? Rates { get; init; }

		#region Debugger

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Type);

		#endregion
	}
}
