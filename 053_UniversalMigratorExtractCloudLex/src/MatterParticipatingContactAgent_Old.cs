/*
 * Turns cached matter contact listings into matter-participant packets, one for each distinct
 * contact id under each role. GetItemsAsync streams the listings from Cache, and ConvertItemAsync
 * pairs each role name with its contact list and yields frames that link the matter to each
 * contact.
 */
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents
{
	abstract class MatterParticipatingContactAgent_Old
		: Agent<MatterParticipatingContactListViaTemplateJson, Include_Any>
	{
		public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

		public required MatterParticipatingContactApiQuery_Old Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			MatterParticipatingContactListViaTemplateJson Input,
			QueryExtractorInputContext InputContext,
			ApiClient ApiClient
		)
		{
			// Resolved once per listing and reused in every frame's aggregate id and matter
			// reference.
			string? MatterId = GetMatterId(Input.Matter_Id);

			// When the include is disabled, the listing produces no output at all.
			if (Include_MatterParticipatingContact.IsEnabled())
			{
				// Contact lists are nullable, so a role missing from the listing can still appear
				// here.
				foreach ((string Role, var Contacts) in new (string Role, ImmutableArray<MatterParticipantJsonContact>? Contacts)[]
				{
					(CustomFieldDefinitionPacketNames.Defendant, Input.Defendant),
					(CustomFieldDefinitionPacketNames.InsuranceAdjuster, Input.Insurance_Adjuster),
					(CustomFieldDefinitionPacketNames.InsuranceProvider, Input.Insurance_Provider),
					(CustomFieldDefinitionPacketNames.InsuredParty, Input.Insured_Party),
					(CustomFieldDefinitionPacketNames.LienAdjuster, Input.Lien_Adjuster),
					(CustomFieldDefinitionPacketNames.LienHolder, Input.Lien_Holder),
					(CustomFieldDefinitionPacketNames.LienInsuranceProvider, Input.Lien_Insurance_Provider),
					(CustomFieldDefinitionPacketNames.MedicalBillsServiceProvider, Input.MedicalBills_Service_Provider),
					(CustomFieldDefinitionPacketNames.OpposingParty, Input.OParty),
					(CustomFieldDefinitionPacketNames.Physician, Input.Physician),
					(CustomFieldDefinitionPacketNames.Plaintiff, Input.Plaintiff),
					(CustomFieldDefinitionPacketNames.ServiceProvider, Input.Service_Provider),
				})
				{
					// Distinct applies only within one role, so ids 5, 5, 7 give two frames. A
					// contact listed under two roles still gets one frame per role.
					long[] ContactIds = Contacts
						.EmptyIfNull()
						.Select(x => x.Id)
						.Distinct()
						.ToArray();

					foreach (long Id in ContactIds)
					{
						// The aggregate id joins matter, role and contact id, which keeps the same
						// contact's frames under different roles apart.
						yield return new Frame<MatterParticipatingEntityPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(MatterId, Role, $"{Id}"),
								Matter = { Id = MatterId },
								Participant =
								{
									Type = MigrationDbContextTables.ContactPacket,
									Id = GetContactId(Id),
									Role = Role,
								},
							},
						}.Create();
					}
				}
			}
		}
		/// <summary>
		/// Listings come straight from the cached query, with no filtering here.
		/// </summary>
		protected override IAsyncEnumerable<MatterParticipatingContactListViaTemplateJson> GetItemsAsync(CancellationToken Token)
			=> Cache;
	}
}
