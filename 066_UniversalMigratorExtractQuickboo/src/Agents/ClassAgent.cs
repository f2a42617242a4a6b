/*
 * Turns each legacy class row into a tag frame, yielded only while the tag include option is
 * enabled. Both the row id and Parent_Id pass through GetClassId, so parent tag links use the same
 * id form as the tags themselves.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    internal class ClassAgent : Agent<Legacy.Class, Include_Any>
    {
        public required Include_Tag Include_Tag { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Class Input, QueryExtractorInputContext InputContext)
        {
            string Id = GetClassId(Input.Id);

            if (Include_Tag.IsEnabled())
            {
                // Unlike the chart-of-account agent, this frame carries no serialized source
                // content and is finished with CreateIfValid. Whatever that call returns is
                // yielded.
                var output = new UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.TagPacket>
                {
                    Original =
                            {
                                Id = Id,
                                DisplayOrder = Input.SubLevel,
                                ReferenceCode = Input.ReferenceCode,

                                Description = Input.Description,
                                ParentTag =
                                {
                                    Id = GetClassId(Input.Parent_Id),
                                },
                            }
                }.WithMeta(Input, TargetTimeZone).CreateIfValid();
                yield return output;
            }
        }
    }
}
