/*
 * Turns each legacy Addresses row into at most one postal address packet attached to a contact,
 * converting audit timestamps into the target time zone and adding street lines before the frame
 * is finished with CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using global::UniversalMigrator.Extract.PracticeEvolve.Legacy;

class AddressesAgent : Agent<Addresses, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	#region Agent

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Addresses Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";
		// The parent is always treated as a contact: the row's entity id is resolved and paired
		// with the contact packet table.
		var ParentId = AgentExtensions.GetEntityId(Input.EntityId);
		var ParentTable = MigrationDbContextTables.ContactPacket;

		if (Include_ContactPostalAddress.IsEnabled())
			yield return new Frame<PostalAddressPacket>()
			{
				Original =
				{
					Id = Id,
					AttentionTo = Input.AttentionTo,
					City = Input.City,
					Region = Input.Region,
					PostalCode = Input.PostalCode,
					Country = Input.Country,
					Parent = PolymorphicIds.From(ParentId, ParentTable),
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
					},
				},
			}.WithStreets(Input.Streets).CreateIfValid();
	}

	#endregion
}
