/*
 * Turns cached feed entries into note packets, each attached to either a matter or a contact.
 * GetItemsAsync keeps entries with a blank activity guid whose target kind, decided by GetType,
 * has its include toggle enabled. ConvertItemAsync repeats that same decision for each item, skips
 * entries whose text is blank, and yields one NotePacket frame whose parent is the contact or the
 * matter. The contact id is resolved through PersonOrCompanyId with the account cache, while the
 * matter id is the raw project guid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents
{
    internal class FeedNoteAgent
    : Agent<FeedListJson, Include_Any>
    {
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required FeedListApiCache Cache { protected get; init; }
        public required AccountListApiCache Accounts { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(FeedListJson Input, QueryExtractorInputContext InputContext)
        {
            string GuidId = Input.Guid ?? new CommonTerminator();

            DateTimeOffset? CreatedDate = Input.CreatedDate;
            string CreatedById = Input.CreatedByGuid ?? new CommonTerminator();

            string NoteText = Input.Text ?? new CommonTerminator();

            // Resolved before the blank-text check, so it runs for every item, including ones that
            // end up yielding nothing.
            string ContactId = PersonOrCompanyId(Accounts, Input.AccountGuid);
            string MatterId = (Input.ProjectGuid ?? new CommonTerminator());
            // The kind decides which include toggle and parent id apply; it is computed the same
            // way as in GetItemsAsync's filter.
            ContactOrMatter ContactOrMatter = GetType(Input.AccountGuid, Input.ProjectGuid);

            // Blank text yields nothing, even when the entry has a contact or matter target.
            if (NoteText.IsBlank())
            {
                yield break;
            }
            else if (ContactOrMatter == ContactOrMatter.Contact && Include_ContactNote.IsEnabled())
            {
                // Original carries the mapped note fields, and Source keeps the serialized feed
                // entry alongside it.
                Frame<NotePacket> ContactPacket = new()
                {
                    Original =
                    {
                        Id = GuidId,
                        Description = NoteText.FromText(),
                        Date = CreatedDate,
                        Parent = PolymorphicIds.FromContact(ContactId),
                        Created =
                        {
                            At = CreatedDate,
                            By = PolymorphicIds.FromUser(CreatedById),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                };

                yield return ContactPacket.CreateIfValid();
            }
            else if (ContactOrMatter == ContactOrMatter.Matter && Include_MatterNote.IsEnabled())
            {
                // Mirrors the contact branch, except that the parent points at the matter table
                // using the project guid.
                Frame<NotePacket> MatterPacket = new()
                {
                    Original =
                    {
                        Id = GuidId,
                        Description = NoteText.FromText(),
                        Date = CreatedDate,
                        Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                        Created =
                        {
                            At = CreatedDate,
                            By = PolymorphicIds.FromUser(CreatedById),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                };

                yield return MatterPacket.CreateIfValid();
            }
        }

        /// <summary>
        /// Filtering here on the same toggle rules as ConvertItemAsync means entries that would
        /// produce nothing are not enumerated.
        /// </summary>
        protected override IAsyncEnumerable<FeedListJson> GetItemsAsync(CancellationToken Token)
            => Cache.SafeValues
                .Where(x => x.ActivityGuid.IsBlank())
                .Where(x =>
                {
                    // An entry with neither guid comes back Unknown and fails both conditions, so
                    // it is dropped.
                    ContactOrMatter Type = GetType(x.AccountGuid, x.ProjectGuid);
                    return (Type == ContactOrMatter.Contact && Include_ContactNote.IsEnabled())
                        || (Type == ContactOrMatter.Matter && Include_MatterNote.IsEnabled());
                })
                .ToAsyncEnumerable();

        protected enum ContactOrMatter
        {
            Unknown = 0,
            Contact = 1,
            Matter = 2,
        }
        /// <summary>
        /// A matter takes precedence over a contact: with AccountGuid "A" and ProjectGuid "P" the
        /// result is Matter, with only "A" it is Contact, and with both blank it is Unknown.
        /// </summary>
        protected ContactOrMatter GetType(string? ContactId, string? MatterId)
        {
            ContactOrMatter Type = ContactOrMatter.Unknown;
            if (MatterId.IsNotBlank())
            {
                Type = ContactOrMatter.Matter;
            }
            else if (ContactId.IsNotBlank())
            {
                Type = ContactOrMatter.Contact;
            }

            return Type;
        }
    }
}
