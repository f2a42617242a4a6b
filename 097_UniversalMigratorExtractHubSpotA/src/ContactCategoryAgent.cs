/*
 * Builds contact category packets from the lead-status property's options, merging the option
 * lists held in the person and company property caches. Options are grouped by value, so a value
 * found in both caches yields one packet, with every grouped option serialized as its source
 * content.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

class ContactCategoryAgent : Agent<object, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required PersonPropertyCache Cache1  { protected get; init; }
	public required CompanyPropertyCache Cache2 { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		// Items pass through unchanged, because each packet is already built in GetItemsAsync.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(System.Threading.CancellationToken Token)
	{
		var Key = CustomProperties.Contact_LeadStatus;

		// A cache without the property yields null, which the where clause skips.
		var Items
			= (from I in new[]
				{
					 Cache1.ById.TryGetValue(Key)
					,Cache2.ById.TryGetValue(Key)
				}
			   where I != null
			   from X in I.Options.EmptyIfNull()
			   group X by X.Value);

		foreach (var I in Items)
		{
			var Name  = I.Key.Coalesce();
			// Grouping keeps source order, so when a value exists in both caches the person
			// cache's option supplies the packet fields.
			var Item1 = I.First();

			// When this include is disabled, the groups are still walked but nothing is yielded.
			if (Include_ContactCategory.IsEnabled())
			{
				var Target
					= new Frame<ContactCategoryPacket>
					{
						Original =
						{
							Id            =GetContactCategoryId(Key, Name),
							ReferenceCode = Item1.Value.Coalesce(),
							Subject       = Item1.Label.Coalesce(),
							Description   = Item1.Description.Coalesce(),
						},
						Source =
						{
							Content       = Serialize(I.ToList()),
						},
					}
					.Create();

				yield return Target;
			}
		}
	}
}
