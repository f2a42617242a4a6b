/*
 * Event command record that adds one seltalio_pm__Event_Type__c string field to EventCommandBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    public record EventCommand : EventCommandBase
    {
        public string seltalio_pm__Event_Type__c { get; init; }
    }
}
