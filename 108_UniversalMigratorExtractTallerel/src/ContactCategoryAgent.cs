/*
 * Turns each person type from the injected query into a contact-category packet, but only when the
 * contact-category include is enabled. Deprecated person types become Orphaned and all others
 * Active. The raw item is serialized, and its view URL is kept as the packet's source.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class
	ContactCategoryAgent
	: Agent<
		ContactConfigJsonPersonType,
		Include_Any
	>
{
	public required Include_ContactCategory Include_ContactCategory
	{ protected get; init; }

	public required PersonTypeApiQuery Cache
	{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ContactConfigJsonPersonType            Input,
		QueryExtractorInputContext InputContext,
		AgentContext                AgentContext
	)
	{
		// The packet id comes from the person type's own Id through GetPersonTypeId, so other
		// packets that refer to a contact category can use the same value.
		var id = GetPersonTypeId( Input.Id );

		if ( Include_ContactCategory
		    .IsEnabled() )
		{
			var @out = new Frame<ContactCategoryPacket>
			{
				Original =
				{
					Status =
						Input.IsDeprecated
						    ? PacketStatus.Orphaned
						    : PacketStatus.Active,
					Id = id,
					Subject = Input.Name
					               .Coalesce(),
				},
				Source =
				{
					Content = Serialize( Input ),
					View_Url = GetViewUrl( Input ),
				},
			};

			yield return @out.Create();
		}
	}

	/// <summary>
	/// The query object itself is returned as the item stream, so every person type it yields
	/// reaches ConvertItemAsync without filtering here.
	/// </summary>
	protected override IAsyncEnumerable<ContactConfigJsonPersonType>
		GetItemsAsync( CancellationToken Token )
		=> Cache;
}
