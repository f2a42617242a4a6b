/*
 * Turns each legacy contact industry row into a ContactCategoryPacket, gated by
 * Include_ContactCategory, so industries are yielded as contact categories. When the row's sector
 * is found in IndustrySectorCache, the description combines the sector's description with the
 * row's own.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

internal class ContactIndustryAgent : Agent<ContactIndustry, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }

	public required IndustrySectorCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( ContactIndustry Input, QueryExtractorInputContext InputContext )
	{
		var ContactCategory_Id = GetContactIndustryId( Input.Id );
		{
			if( Include_ContactCategory.IsEnabled() )
			{
				// A null Sector_Id looks up key 0. FirstOrDefault gives null when there is no
				// match, which leaves the plain row description.
				var ContactCategory_Sector = Cache.ByIds[Input.Sector_Id ?? 0].FirstOrDefault();
				PacketStatus status = Input.IsActive
				? PacketStatus.Active
				: PacketStatus.Inactive;
				string? description = Input.Description;
				if( ContactCategory_Sector is IndustrySector Sector )
				{
					description = MatterPacket.Create_DisplayNumber(
						Sector.Description,
						description
					);
				}
				yield return new ContactCategoryPacket().Create().WithSetup( ( ref f ) =>
				{
					f.Original.Status = status;
					f.Original.Id = ContactCategory_Id;
					f.Original.ReferenceCode = Input.ReferenceCode;
					f.Original.Description = description;
				} );
			}
		}
	}
}
