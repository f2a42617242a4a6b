/*
 * Looks up caption records by locale and id, loading them per customer and library through the
 * API's caption query.
 */
using System.Collections.Generic;

using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Caching
{
    public class AllCaptionApiCache : ApiLookup<(CaptionLocale Culture, string ContentBlockSchema), CaptionJson, CaptionJson>
    {
        /// <summary>
        /// The same id in two locales yields two distinct keys.
        /// </summary>
        protected override (CaptionLocale, string) GetId(CaptionJson Input)
            => (Input.Locale, Input.Id);
        protected override IAsyncEnumerable<CaptionJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
            => ApiClient.Captions.GetQuery(User.Customer_Id, Library.Id);
    }
}
