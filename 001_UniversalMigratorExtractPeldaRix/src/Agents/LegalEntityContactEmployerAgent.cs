/*
 * Turns each cached legal entity contact that has a company id into one employer link, as long as
 * contact relations are enabled. The company's contact becomes the parent with the employer kind.
 * The person becomes the child with the employee kind, and the contact's title is the role.
 * Created and updated stamps come from the base agent helpers.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class LegalEntityContactEmployerAgent : Agent<LegalEntityContact, Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	public required LegalEntityContactCache Cache { protected get; init; }

	public required LegalEntity_PromotedTo_Company PromotedContacts { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(LegalEntityContact Input, QueryExtractorInputContext InputContext)
	{
		// The contact id alone is the work id, so each contact gives at most one employer link.
		var sWorkId = $"{Input.Id}";

		// The pattern skips contacts with a null company id and binds the value for the parent id.
		if (Input.CompanyId is long lCompanyId && Include_ContactRelatedContact.IsEnabled())
		{
			var iPacket = new Frame<ContactRelatedEntityPacket>
			{
				Original =
				{
					Id = sWorkId,

					Parent =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = CompanyContactId(lCompanyId),
						Kind = ContactRelatedEntityPacketKind.Employer
					},

					Child =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = LegalEntityContactId(Input.Id, PromotedContacts),
						Kind = ContactRelatedEntityPacketKind.Employee,
						Role = Input.Title
					},

					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input))
					},

					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			};

			yield return iPacket.Create();
		}
	}

	/// <summary>
	/// Both agents read the same shared contact cache.
	/// </summary>
	protected override IAsyncEnumerable<LegalEntityContact> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
