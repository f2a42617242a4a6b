/*
 * Query endpoint for RecordType2Json subtype records, which overrides only the default path that
 * QueryEndpoint uses.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public class RecordType2Endpoint : QueryEndpoint<RecordType2Json>
    {
        /// <inheritdoc />
        protected override string GetDefaultPath()
            => a.q.mf();
    }
}
