/*
 * Models an item template record as an immutable record over ExternalJsonBase; overriding
 * EqualityContract makes record equality treat it as a type distinct from other ExternalJsonBase
 * records.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record ItemTemplateJson : ExternalJsonBase
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ItemTemplateJson);

    /// <summary>
    /// This flag is not nullable, so it stays false when the field is absent, and a JSON null fails
    /// deserialization.
    /// </summary>
    public bool seltalio_fin__lit_Can_Create_Transactions__c { get; init; }
    public string? seltalio_fin__lit_Default_Account_Source__c { get; init; } = null!;
    public string? seltalio_fin__lit_Hide_Criteria_Field__c { get; init; } = null!;
    public string? seltalio_fin__lit_Master_Object_Lookup_Field__c { get; init; } = null!;
    public string? seltalio_fin__lit_Object_Name__c { get; init; } = null!;
    public double? seltalio_fin__lit_Order__c { get; init; } = null!;
    public string? seltalio_fin__lit_Summary_Field__c { get; init; } = null!;
}
