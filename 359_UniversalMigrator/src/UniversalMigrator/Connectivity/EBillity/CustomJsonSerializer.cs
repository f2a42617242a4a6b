/*
 * Supplies serializer options that match JSON property names case-insensitively, so response
 * fields bind whatever their casing.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.EBillity
{
    internal class CustomJsonSerializer : System.Text.Json.StaticJsonSerializer<CustomJsonSerializer>
    {
        protected override JsonSerializerOptions GetOptions()
        {
            return new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };
        }
    }
}
