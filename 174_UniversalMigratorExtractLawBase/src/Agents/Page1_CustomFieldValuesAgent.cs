/*
 * Turns each cached matter row into one custom-field-value packet that carries the row's civil
 * action value and is attached to its matter. GetItemsAsync returns the injected cache as the item
 * source, and ConvertItemAsync maps each row to a single packet.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents
{
    internal class Page1_CustomFieldValuesAgent : Agent<Legacy.Page1_MatterData, Include_MatterCustomFieldValue>
    {
        public required Page1_MatterDataCache Cache { init; protected get; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Page1_MatterData Input, QueryExtractorInputContext InputContext)
        {
            var xxx = MatterSourceId(Input.MatterId);

            var it = new Frame<CustomFieldValuePacket>();

            // The id joins the civil action field definition id and the matter id with an arrow
            // character, so each matter gets its own value id for this field.
            it.Original.Id = $"{CustomFieldDefinitionIds.CivilAction}{StringExtensions_Unicode.Unicode_RightArrow}{Input.MatterId}";
            it.Original.Value = Input.CivilAction;

            it.Original.Parent = PolymorphicIds.From(xxx, MigrationDbContextTables.MatterPacket);
            it.Original.CustomFieldDefinition.Id = CustomFieldDefinitionIds.CivilAction;

            yield return it.CreateIfValid();
        }

        protected override IAsyncEnumerable<Page1_MatterData> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
