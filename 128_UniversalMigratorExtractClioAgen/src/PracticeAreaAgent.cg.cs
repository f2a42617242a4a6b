/*
 * Converts a practice area record into at most one practice area frame. The frame carries the
 * record's id, code and name, plus its serialized content and view URL.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

partial class PracticeAreaAgent
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // When the practice area switch is off, the record produces no output.
        if (!Include_PracticeArea.IsEnabled())
            yield break;

        // A null Code or Name throws MissingEntityException, so the frame is never built for that
        // record.
        yield return new Frame<PracticeAreaPacket>
        {
            Original = {
            Id = $"{Input.Id}",
            ReferenceCode = Input.Code ?? throw new MissingEntityException(),
            Subject = Input.Name ?? throw new MissingEntityException(),
            },

            Source =
            {
                Content = Serialize(Input),
                View_Url = GetViewUrl(Input)
            }
        }
        .WithMeta(Input)
        .Create();
    }
}
