/*
 * Models a marketing source record over ExternalJsonBase and adds the source type name to the
 * postfix of the inherited debugger display, so each instance shows that name when inspected.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record MarketingSourceJson : ExternalJsonBase
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(MarketingSourceJson);

    /// <inheritdoc />
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(seltalio_tso_Source_Type_Name__c);

    /// <summary>
    /// All five fields are plain optional strings with no id converter applied.
    /// </summary>
    public string? RecordTypeId { get; init; }
    public string? seltalio_pm__Firm__c { get; init; }
    public string? seltalio_pm__Party__c { get; init; }
    public string? seltalio_pm__Referral__c { get; init; }
    public string? seltalio_tso_Source_Type_Name__c { get; init; }
}
