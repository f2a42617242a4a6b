/*
 * Maps each legacy UserCategory to a UserCategoryPacket frame when Include_UserCategory is
 * enabled. The frame carries the id as a string, the reference code, and Description as Subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(UserCategory Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        // Unlike the rate class frame, this sets no status and does not replace null fields. It is
        // built with CreateIfValid.
        if (FlagOptions.IsEnabled(Include_UserCategory))
            yield return new Frame<UserCategoryPacket>
                {
                    Original =
                    {
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Description
                    }
                }
                .WithMeta(Input)
                .CreateIfValid();
    }
}
