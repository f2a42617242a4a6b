/*
 * Turns each legacy matter row into up to two packets, each behind its own include switch: a
 * matter packet and a participating-user packet for the responsible attorney. Practice area and
 * attorney are resolved through injected lookup caches. The Page1 header data supplies a billing
 * attorney that is considered first. Both packets reuse the matter's source id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LawBase.Legacy;
using Framework.Documents.Formats;
using System.Linq;
using Framework;
using Framework.Text;

namespace UniversalMigrator.Extract.LawBase.Agents
{
	internal class Page0_MatterAgent : Agent<Page0_Matter, Include_Any>
	{
		public required Include_Matter              			Include_Matter                 { protected get; init; }
		public required Include_MatterParticipatingUser			Include_MatterParticipatingUser{ protected get; init; }
		public required UserName_Cache							UserName_Lookup                { protected get; init; }
		public required UserProfile_UserCache       			UserProfile_UserLookup         { protected get; init; }
		public required Page1_MatterDataCache       			Page1_MatterDataLookup         { protected get; init; }
		public required CaseFileToPracticeArea_PracticeArea_Cache CaseFileToPracticeArea_PracticeArea_Lookup { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Page0_Matter Input, QueryExtractorInputContext InputContext)
		{

			var Id = MatterSourceId(Input.Id);
			if (Include_Matter.IsEnabled())
			{
				// A generated id is the fallback when the matter has no practice-area mapping, so
				// the matter always carries some practice area id.
				var PracticeArea = GeneratedId();
				if (CaseFileToPracticeArea_PracticeArea_Lookup.ById.TryGetValue(Input.Id, out var Value))
					PracticeArea = PracticeAreaSourceId(Value.Name);
				yield return new Frame<MatterPacket>
				{
					Original =
					{
						Id = Id,
						ReferenceCode = Input.MatterNumber ?? GeneratedId(),
						Description = Input.MatterName,
						Date_Closed = Input.Closed_At.WithTimeZone(TargetTimeZone.Value),
						Date_Opened = Input.Opened_At.WithTimeZone(TargetTimeZone.Value),
						ClientContact = { Id = ClientContactSourceId(Input.ClientNumber) },
						MatterStage = { Id = Input.Status },
						PracticeArea = { Id = PracticeArea },
					}
				}.Create();
			}

			//more conservative based on specifed business need
			if (Include_MatterParticipatingUser.IsEnabled())
			{
				// The generated id is replaced only when the chosen initials lead to a login that
				// exists in the profile cache.
				var UserId = GeneratedId();
				var Usernames = new List<string>();
				if (Page1_MatterDataLookup.ByMatterId.TryGetValue(Input.Id, out var Header))
					Usernames.Add(Header.BillingAttorney1);
				Usernames.Add(Input.ResponsibleAttorney);
				// The Page1 billing attorney is added before the row's responsible attorney. Blank
				// entries are filtered out before the list is coalesced to one username.
				var Username = Usernames.WhereIsNotBlank().Coalesce();
				// The username is used as initials. The first matching login, if any, is then
				// looked up by login in the profile cache.
				var Value = (UserName_Lookup.ByInitials[Username].FirstOrDefault()?.Login).Coalesce();
				if (UserProfile_UserLookup.ByLogin.TryGetValue(Value, out var User))
					UserId = UserProfileSourceId(User.Id);

				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Id,
						Matter = { Id = Id },
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = UserId,
							Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
						},
					}
				}.CreateIfValid();
			}
		}
	}
}
