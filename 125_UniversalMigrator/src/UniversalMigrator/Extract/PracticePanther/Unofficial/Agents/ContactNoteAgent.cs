/*
 * Turns activities that are contact notes into note packets attached to a person or company.
 * GetItemsAsync filters the activity cache. ConvertItemAsync resolves the contact against the
 * account cache and keeps the serialized activity as source content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents
{
	internal class ContactNoteAgent : Agent<ActivityListJson, Include_ContactNote>
	{
		public required ActivityListApiCache Cache { protected get; init; }
		public required AccountListApiCache Accounts { protected get; init; }



		protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityListJson Input, QueryExtractorInputContext InputContext)
		{
			// A missing account passes null here, and PersonOrCompanyId checks the GUID against
			// the Accounts cache to produce the contact id.
			var contact = PersonOrCompanyId(Accounts, Input.Account?.Guid);

			// The note always uses Create rather than CreateIfValid, so one frame is yielded for
			// every filtered activity.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Input.Guid,
					Subject = Input.Name,
					Description = TextMember.FromText(Input.Description),
					Date = Input.Date,
					Parent = PolymorphicIds.FromContact(contact),
					Created =
					{
						By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? "")
					}
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.Create();
		}

		protected override IAsyncEnumerable<ActivityListJson> GetItemsAsync(CancellationToken Token)
		{
			// Activities linked to a project are skipped, and a null or blank project GUID counts
			// as no project. SafeValues is enumerated synchronously, so the filtered sequence is
			// wrapped as async.
			return Cache.SafeValues.Where(x => x.Type == ActivityType.ContactNote && (x.Project?.Guid ?? "").IsBlank()).ToAsyncEnumerable();
		}
	}
}
