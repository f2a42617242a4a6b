/*
 * Individual record in this namespace that adds no members to IndividualJsonBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    public record IndividualJson : IndividualJsonBase
    {
    }
}
