/*
 * Turns each Branch record into an office frame whose id is derived from the branch id and which
 * carries the branch description, yielding that frame only when the office include is enabled.
 */
using System.Buffers;
using System.Collections.Immutable;
using System.Security;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class BranchAgent : Agent<Branch, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Branch Input, QueryExtractorInputContext InputContext)
    {
        string
            Id = GetBranchId(Input.Id);

        // When Include_Office is not enabled, nothing is yielded for this branch, so its sequence
        // is empty.
        if (Include_Office.IsEnabled())
        {
            Frame<OfficePacket>
                NewFrame =
                    FrameExtensions.Create(new Frame<OfficePacket>
                    {
                        Original =
                        {
                            Id = Id,
                            Description = Input.Description
                        }
                    });

            yield return NewFrame;
        }
    }
}
