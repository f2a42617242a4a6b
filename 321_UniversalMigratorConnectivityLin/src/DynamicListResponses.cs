/*
 * Turns page responses into DynamicListResponse values that pair the page's element ids with its
 * included objects, and resolves ids to typed objects. The Create extensions accept null input and
 * pass the nulls through.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.LinkedIn
{
	public static class DynamicListResponses
	{
		public static DynamicListResponse Create(
			this ElementsPageResponseJson Input
			)
			=> Create(
				Input?.Included,
				Input?.Data?.Elements
				);

		/// <summary>
		/// Profile pages nest the id list two Data levels deep; a null at any level gives null
		/// Results.
		/// </summary>
		public static DynamicListResponse Create(
			this GetProfilePageResponseJson Input
			)
			=> Create(
				Input?.Included,
				Input?.Data?.Data?.IdentityDashProfilesByMemberIdentity?.Elements
				);

		public static DynamicListResponse Create(
			ImmutableDictionary<string, DynamicJson> References,
			ImmutableArray<string>? Results
			)
			=> new DynamicListResponse()
			{
				References = References,
				Results = Results,
			};

		public static IEnumerable<T> GetResults<T>(
			this IDynamicListResponse This
			)
			where T : DynamicJson
			=> This.GetResults().OfType<T>();

		public static IEnumerable<T> GetIncludes<T>(
			this IDynamicListResponse This
			)
			where T : DynamicJson
			=> This.GetIncludes().OfType<T>();

		/// <summary>
		/// Yields the included object for each id in order, skipping ids missing from the map; a
		/// null array or map yields nothing.
		/// </summary>
		public static IEnumerable<DynamicJson> GetResults(
			ImmutableArray<string>? PotentialElements,
			ImmutableDictionary<string, DynamicJson> PotentialIncluded
			)
		{
			if (PotentialElements is ImmutableArray<string> Elements
				&& PotentialIncluded is not null)
			{
				var References = PotentialIncluded;

				foreach (var Element in Elements)
				{
					if (References.TryGetValue(Element, out var Element2))
					{
						yield return Element2;
					}
				}
			}
		}
	}
}
