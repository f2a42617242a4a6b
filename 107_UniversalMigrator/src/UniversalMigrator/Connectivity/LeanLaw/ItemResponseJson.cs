/*
 * A reply whose items arrive in a single Items array, which GetAllValues passes to
 * ResponseJson.GetValues.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public record ItemResponseJson<TJson> : ResponseJson
	{

		public ImmutableArray<TJson>? Items { get; init; }

		/// <summary>
		/// When Items is absent it boxes to null, which GetValues skips, so the result is empty.
		/// </summary>
		protected override Object[] GetAllValues()
			=> [
				Items
			];

	}

}
