/*
 * Defines two records with the same nullable amount and matter fields, one derived from
 * ExternalJsonBase and one from CommandBase, so an absent value stays null.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record DeprecatedBillJson : ExternalJsonBase
{
    public decimal? seltalio_pm__Amount__c { get; init; }

    public string? seltalio_pm__Matter__c { get; init; }
}

public record BillCommand : UniversalMigrator.Connectivity.SalesForceBase.Json.CommandBase
{
    public decimal? seltalio_pm__Amount__c { get; init; }

    public string? seltalio_pm__Matter__c { get; init; }
}
