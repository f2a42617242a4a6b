/*
 * Turns each cached table definition marked as custom into one custom object definition packet. It
 * does this only while the custom object definition include setting is enabled. Each packet copies
 * the table's id, subject and description and adds a link for viewing the data.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class CustomObjectDefinitionAgent : Agent<TableDefinition, Include_Any>
{
    public required TableDefinitionCache Cache { protected get; init; }

    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TableDefinition Input, QueryExtractorInputContext InputContext)
    {
        var InputId = Input.Id;

        // The pattern checks for literally true, so any other result yields nothing for this
        // table.
        if (Include_CustomObjectDefinition.IsEnabled() is true)
        {
            yield return new Frame<CustomObjectDefinitionPacket>().With(Frame => {
                Frame.Original.Id = InputId;
                Frame.Original.Subject = Input.Subject;
                Frame.Original.Description = Input.Description;
                // The view link joins the OData endpoint and the table's database name, and uses
                // $expand=* to ask for all related entities inline.
                Frame.Source.View_Url = $"{DataSource.ODataEndpoint}/{Input.DbTableName}?$expand=*";
            }).Create();
        }
    }

    protected override IAsyncEnumerable<TableDefinition> GetItemsAsync(CancellationToken Token)
    {
        // Custom tables are found by filtering the shared table definition cache on IsCustom.
        return Cache.Where(x => x.IsCustom);
    }
}
