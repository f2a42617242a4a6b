/*
 * Turns each legacy department into an office packet whose id comes from the department id and
 * which carries the department's description; when offices are excluded by the include setting,
 * nothing is yielded for that department.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.PartnerForWindows;
using UniversalMigrator.Extract.PartnerForWindows.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class DepartmentAgent : Agent<Department, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(global::UniversalMigrator.Extract.PartnerForWindows.Legacy.Department Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetDepartmentId(Input.Id);

        // The id is computed before this check, so the include setting only decides whether the
        // office frame is yielded, not how ids are derived.
        if (Include_Office.IsEnabled())
        {
            yield return new Frame<OfficePacket>
            {
                Original =
                {
                    Id = Id,
                    Description = Input.Description
                }
            }.Create();
        }
    }
}
