/*
 * Maps each legacy contact category row to a contact category frame that carries only its id,
 * subject and description. The frame is emitted only while the contact category include option is
 * enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    internal class ContactCategoryAgent : Agent<Legacy.ContactCategory, Include_Any>
    {
        public required Include_ContactCategory Include_ContactCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactCategory Input, QueryExtractorInputContext InputContext)
        {
            // The id is derived before the option check, so it is computed even when nothing is
            // yielded.
            string Id = GetContactCategoryId(Input.Id);

            if (Include_ContactCategory.IsEnabled())
            {
                var output = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.ContactCategoryPacket>
                {
                    Original =
                            {
                                Id = Id,
                                Subject = Input.Subject,

                                Description = Input.Description,
                            }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
                yield return output;
            }
        }
    }
}
