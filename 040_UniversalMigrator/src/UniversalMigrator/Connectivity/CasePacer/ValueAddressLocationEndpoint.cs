/*
 * Query endpoint for ValueAddressLocationJson records, which differs from the inherited
 * QueryEndpoint only in its default request path.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public class ValueAddressLocationEndpoint : QueryEndpoint<ValueAddressLocationJson>
    {
        /// <inheritdoc />
        protected override string GetDefaultPath()
            => a.q.mi();
    }
}
