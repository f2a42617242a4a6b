/*
 * Turns legacy codes held in a cache into contact category packets. GetItemsAsync picks client
 * type or client group codes according to the loaded custom field definition. ConvertItemAsync
 * then builds one frame per code from its id, reference code and descriptions, and yields it only
 * when the include is enabled and the frame is valid.
 */
namespace UniversalMigrator.Extract.Galvinor.Agents
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Extract.Galvinor.Legacy;
    using UniversalMigrator.Storage;

    internal class ContactCategoryAgent: Agent<Code, Include_Any>
    {
        public required Include_ContactCategory Include_ContactCategory { protected get; init; }
        
        public required CodeCache Cache { protected get; init; }

        public required CustomFieldDefinitionCache_Default Configs { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
        {
            string Id = GetCodeId(Input.Id);

            if (Include_ContactCategory.IsEnabled())
            {
                // Blank descriptions are dropped and duplicates collapse, so "Retail" and "Retail"
                // become a single "Retail" before joining.
                string? Description = new[]
                    {
                        Input.Description_1,
                        Input.Description_2
                    }
                    .WhereIsNotBlank()
                    .Distinct()
                    .JoinDash(1);

                var Model = new Frame<ContactCategoryPacket>
                {
                    Original =
                    {
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Description,
                    }
                };

                // Invalid frames produce nothing, so a code can yield zero packets.
                if (Model.CreateIfValid() is { } Passed)
                {
                    yield return Passed;
                }
            }
        }

        protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token)
        {
            var Items = AsyncEnumerable.Empty<Code>();

            // Without a definition the empty sequence is returned and no codes are converted.
            CustomFieldDefinition? Config = Configs.Value;

            if (Config is not null)
            {
                // Precedence makes this (ClientType and client type default) or (ClientGroup and
                // client group default), so each code type is taken only when the setting for its
                // own field is the default.
                Items = Cache.Where(x => x.CodeType == CodeType.ClientType && Config.IsClientTypeDefault() || x.CodeType == CodeType.ClientGroup && Config.IsClientGroupDefault());
            }

            return Items;
        }
    }
}
