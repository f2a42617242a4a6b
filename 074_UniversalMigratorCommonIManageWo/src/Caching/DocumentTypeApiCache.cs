/*
 * Fetches the scoped library's document types with an API query whose thread count is limited, and
 * caches them in a dictionary. A second lookup is built over that cache and keyed by application
 * extension.
 */
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Agents;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.IManageWork.Agents;
using System.Net.Http;
using System;

namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentTypeApiQuery : ApiQuery<DocumentTypeJson>
{
    protected override IAsyncEnumerable<DocumentTypeJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
    {
        return ApiClient.DocumentType.GetQuery(User.Customer_Id, Library.Id) with
        {
            Threads = AgentConcurrency.WebRequests,
        };
    }
}

public class DocumentTypeApiCache : AsyncDictionary<string, DocumentTypeJson, DocumentTypeJson>.FromQuery<DocumentTypeApiQuery>
{
}

public class DocumentTypeApiCache_ByAppExtension : AsyncLookup<string, DocumentTypeJson, DocumentTypeJson>.FromQuery<DocumentTypeApiCache>
{
    /// <summary>
    /// Keys are compared ignoring case under the invariant culture, so types with App_Extension
    /// DOCX and docx fall under one key.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
    protected override string? GetId(DocumentTypeJson Input) => Input.App_Extension;
}
