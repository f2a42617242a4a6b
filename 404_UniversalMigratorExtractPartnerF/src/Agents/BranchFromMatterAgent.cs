/*
 * Builds office frames from branch values taken from archived matters instead of from branch
 * records. GetItemsAsync supplies the keys of the Branchs cache's ByIds collection as the items.
 * ConvertItemAsync turns each key into one office frame when the office include is enabled. The
 * key itself becomes the frame's Subject, and GetBranchIdFromArchivedMatter derives its Id from
 * that key.
 */
using System.Buffers;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Security;
using Framework;
using Framework.Agents;
using Framework.Data;
using Framework.Query;
using Framework.Query.ComplexTypes;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class BranchFromMatterAgent : Agent<string, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }
    public required MatterArchivedCache_ByBranch Branchs { protected get; init; }

    /// <summary>
    /// Only the keys are read and the cached values are ignored. Keys are filtered by
    /// WhereIsNotBlank before conversion, and an empty cache gives the agent no items.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        return
            Branchs
                .ByIds
                .Select(x => x.Key)
                .WhereIsNotBlank()
                .ToAsyncEnumerable();
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        string
            Id = GetBranchIdFromArchivedMatter(Input);


        // The same key feeds both the derived Id and Subject, so the raw branch text stays visible
        // next to its id.
        if (Include_Office.IsEnabled())
        {
            Frame<OfficePacket>
                NewFrame =
                    FrameExtensions.CreateIfValid(new Frame<OfficePacket>
                    {
                        Original =
                        {
                            Id = Id,
                            Subject = Input
                        }
                    });

            yield return NewFrame;
        }
    }
}
