/*
 * Query endpoint that reads ValueAddressJson records, supplying its own default request path
 * through GetDefaultPath.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public class ValueAddressEndpoint : QueryEndpoint<ValueAddressJson>
    {
        /// <inheritdoc />
        protected override string GetDefaultPath()
            => a.q.mh();
    }
}
