/*
 * Loads every custom field value attached to one file or folder in a single request. It tags each
 * value with the parent id and type it was fetched for. The URL path depends on ParentType, and
 * only File and Folder are handled.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public class CustomFieldValueEndpoint : GetAllEndpoint<CustomFieldValueJson>
    {
        public required string ParentId { get; init; }

        public required DocumentContentJsonType ParentType { get; init; }

        protected override async Task<ImmutableArray<CustomFieldValueJson>?> GetAllInternalAsync(CancellationToken Token)
        {
            // For a File with id "42" this gives "/pubapi/v2/files/42/custom_fields". Any other
            // ParentType throws NotImplementedException before a request is made.
            string endpoint = ParentType switch
            {
                DocumentContentJsonType.File => "/pubapi/v2/files/" + ParentId + "/custom_fields",
                DocumentContentJsonType.Folder => "/pubapi/v2/folders/" + ParentId + "/custom_fields",
                _ => throw new NotImplementedException(),
            };

            // No filter is sent, so all values arrive in one results-wrapped response rather than
            // through paging.
            var InputClosure = await GetResultArrayAsync<CustomFieldValueJson>(endpoint, FilterRequests.None(), Token);

            // A null result passes through unchanged. Otherwise each value is copied with the
            // parent fields set from this endpoint.
            if (InputClosure is { } r)
            {
                InputClosure = r.Select(
                    x =>
                    {
                        var ret = x with
                        {
                            ParentId = ParentId,
                            ParentType = ParentType,
                        };
                        return ret;
                    }
                ).ToImmutableArray();
            }
            return InputClosure;
        }
    }
}
