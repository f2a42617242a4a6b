/*
 * Query endpoint returning RecordType1Json records, which differs from its base only in the
 * default path.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public class RecordType1Endpoint : QueryEndpoint<RecordType1Json>
    {
        /// <inheritdoc />
        protected override string GetDefaultPath()
            => a.q.me();
    }
}
