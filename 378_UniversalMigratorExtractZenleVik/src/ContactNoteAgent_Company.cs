/*
 * Maps each note from the ZenleVik company-note query into a NotePacket frame whose parent is a
 * contact. GetItemsAsync exposes the injected Cache query as the record stream. ConvertItemAsync
 * yields at most one frame per note, and only when the contact-note include option is enabled.
 * Each frame keeps the note text, its date, the client it belongs to and the users who created and
 * last updated it.
 */
using T_Input = UniversalMigrator.Connectivity.ZenleVik.NoteJson;
using T_Output = UniversalMigrator.Storage.NotePacket;
using T_Include_Any = UniversalMigrator.Agents.Include_Any;
using T_Include_Option = UniversalMigrator.Agents.Include_ContactNote;
using T_ApiQuery = UniversalMigrator.Common.ZenleVik.Agents.CompanyNoteApiQuery;

using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents
{
    internal class ContactNoteAgent_Company : Agent< T_Input,T_Include_Any >
    {
        /// <summary>
        /// This is a required init property that must be set at construction. It is read for every
        /// record to decide whether any note frame is emitted.
        /// </summary>
        public required T_Include_Option Include_ContactNote { protected get; init; }

        /// <summary>
        /// Company note query whose records GetItemsAsync passes through without wrapping.
        /// </summary>
        public required T_ApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            T_Input Input,
            QueryExtractorInputContext  InputContext)
        {
            var id = GetNoteId(Input.Id);

            if ( Include_ContactNote.IsEnabled())
            {
                // A note without a Client passes null here instead of throwing, so resolving a
                // missing parent is left to GetLeadPersonCompanyId.
                var contact_id = GetLeadPersonCompanyId(Input.Client?.Id);

                // A null Subject becomes the literal "(No subject)", while an empty string is
                // kept, since ?? replaces only null. The parent id is tagged with the
                // ContactPacket table even though it comes from the client field. The creator and
                // updater ids both go through GetUserId before being wrapped as user references.
                yield return new Frame< T_Output >
                {
                     Original =
                    {
                        Id            = id,
                        Subject       = Input.Subject ?? "(No subject)",
                        Description   = TextMember.FromHtmlOrText(Input.Note),
                        Date =  Input.Date ,
                        Parent        = PolymorphicIds.From( contact_id, MigrationDbContextTables.ContactPacket ),
                    Created =
                    {
                        By = PolymorphicIds.FromUser(GetUserId(Input.Created_By ))
                    },
                    Updated =
                    {
                        By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By ))
                    }

                    },
                    Source =
                    {
                        Content      = Serialize(Input),
                        View_Url      = GetViewUrl( Input )
                    },
                }.WithMeta(Input)
                 .Create()
                 ;
            }
        }

        /// <summary>
        /// Returns the injected query as is, so no notes are read until the caller enumerates it.
        /// Token is not used here.
        /// </summary>
        protected override IAsyncEnumerable<T_Input> GetItemsAsync( CancellationToken Token )
        {
            return Cache;
        }
    }
}
