/*
 * Turns each matter record from the injected query cache into participant packets that link the
 * matter to contacts by role. GetItemsAsync supplies the records, and ConvertItemAsync yields one
 * created frame per contact per role. The fixed roles come first, then other parties grouped by
 * their own role, and the same include switch gates both passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.CloudLex.Caching;

namespace UniversalMigrator.Extract.CloudLex.Agents
{
	class MatterParticipatingContactAgent
		: Agent<MatterParticipatingContactListJson, Include_Any>
	{
		public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
		public required MatterParticipatingContactApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactListJson Input, QueryExtractorInputContext InputContext
			, ApiClient ApiClient)
		{
			var MatterId = GetMatterId(Input.Matter_Id);

			var MatterPackets = MigrationDbContextTables.MatterPacket;

			if (Include_MatterParticipatingContact.IsEnabled())
			{
				// Each insurance entry feeds three roles: provider, insured party and adjuster.
				foreach (var (Role, Contacts) in new[]
				{
					(CustomFieldDefinitionPacketNames.Defendant, GetContactIds(Input.Defendants)),
					(CustomFieldDefinitionPacketNames.Plaintiff, GetContactIds(Input.Plaintiffs)),
					(CustomFieldDefinitionPacketNames.InsuranceProvider, GetContactIds(Input.Insurance?.Select(x => x.Insurance_Provider?.Id))),
					(CustomFieldDefinitionPacketNames.InsuredParty, GetContactIds(Input.Insurance?.Select(x => x.Insured_Party?.Id))),
					(CustomFieldDefinitionPacketNames.InsuranceAdjuster, GetContactIds(Input.Insurance?.Select(x => x.Insurance_Adjuster?.Id)))
				})
				{
					foreach(var Contact in Contacts)
					{
						// The Id joins matter, role and contact, and a null contact is keyed as
						// the text NULL. A contact listed twice under one role gets the same Id.
						yield return (new Frame<MatterParticipatingEntityPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(MatterId, Role, Contact ?? "NULL"),
								Matter = { Id = MatterId },
								Participant = { Type = MigrationDbContextTables.ContactPacket, Id = Contact, Role = Role },
							}
						}.Create());
					}
				}

			}
			if (Include_MatterParticipatingContact.IsEnabled())
			{
				// Parties are grouped by Role, and a null role becomes an empty collection, so
				// parties without a role share one group.
				var OtherPartiesPacket = (from x in Input.OtherParties.EmptyIfNull()
										 group x by x.Role.Coalesce([])).
										 ToDictionary(x => x.Key, x => GetContactIds(x.Select(y => y?.Id)));

				foreach (var (Role, Participants) in OtherPartiesPacket)
				{
					foreach (var Participant in Participants)
					{
						// Unlike the fixed-role pass, this Id also carries the contact id prefix,
						// so these keys differ from fixed-role keys even when the role text
						// matches.
						yield return (new Frame<MatterParticipatingEntityPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(MatterId, MigrationDbContextTables.ContactPacketIdPrefix, Role, Participant ?? "NULL"),
								Matter = { Id = MatterId },
								Participant = { Type = MigrationDbContextTables.ContactPacket, Id = Participant, Role = Role },
							}
						}.Create());
					}
				}
			}
		}

		/// <summary>
		/// The cache object is returned as the item stream itself, with no filtering here.
		/// </summary>
		protected override IAsyncEnumerable<MatterParticipatingContactListJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
	}
}
