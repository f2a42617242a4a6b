/*
 * Immutable record for a task type row, adding optional description, type, stage and system ID
 * strings to ExternalJsonBase.
 */
using Universal.Common;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record TaskTypeJson : ExternalJsonBase
{
	public string? seltalio_pm__Description__c { get; init; }
	public string? seltalio_pm__Type__c { get; init; }
	public string? seltalio_pm__Uniform_Task_Based_Management_System_ID__c { get; init; }
	public string? seltalio_pm__Stage__c { get; init; }
}
