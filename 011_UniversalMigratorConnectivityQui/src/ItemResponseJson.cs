/*
 * Deserializes a response body in which each entity kind arrives under its own named node, with
 * one nullable property per node. GetValues then flattens whichever nodes were present into a
 * sequence of model objects and skips absent ones, so callers can process results without checking
 * each property.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;
public record ItemResponseJson : ResponseJson
{
    [JsonPropertyName(DataResponseSchema.Account)]
    public AccountJson? Account { get; init; }
    /// <summary>
    /// Uses the literal "Attachable" rather than DataResponseSchema.Attachment; both hold the same
    /// text, so changing the constant would not move this property's wire name.
    /// </summary>
    [JsonPropertyName("Attachable")]
    public AttachmentJson? Attachment { get; init; }
    [JsonPropertyName(DataResponseSchema.Customer)]
    public CustomerJson? Customer { get; init; }
    /// <summary>
    /// This node deserializes into CustomerTypeJson, matching the schema's mapping of the node name.
    /// </summary>
    [JsonPropertyName(DataResponseSchema.CustomerType)]
    public CustomerTypeJson? CustomerType { get; init; }
    [JsonPropertyName(DataResponseSchema.Department)]
    public DepartmentJson? Department { get; init; }
    [JsonPropertyName(DataResponseSchema.Employee)]
    public EmployeeJson? Employee { get; init; }
    [JsonPropertyName(DataResponseSchema.Invoice)]
    public InvoiceJson? Invoice { get; init; }
    [JsonPropertyName(DataResponseSchema.Item)]
    public ItemJson? Item { get; init; }
    [JsonPropertyName(DataResponseSchema.Payment)]
    public PaymentJson? Payment { get; init; }
    [JsonPropertyName(DataResponseSchema.PaymentMethod)]
    public PaymentMethodJson? PaymentMethod { get; init; }
    [JsonPropertyName(DataResponseSchema.Purchase)]
    public PurchaseJson? Purchase { get; init; }
    [JsonPropertyName(DataResponseSchema.TaxAgency)]
    public TaxAgencyJson? TaxAgency { get; init; }
    [JsonPropertyName(DataResponseSchema.Term)]
    public TermJson? Term { get; init; }
    [JsonPropertyName(DataResponseSchema.TimeActivity)]
    public TimeActivityJson? TimeActivity { get; init; }
    [JsonPropertyName(DataResponseSchema.Vendor)]
    public VendorJson? Vendor { get; init; }

    /// <summary>
    /// Output order follows this fixed list, not the payload, and nulls are filtered out; if only
    /// Invoice and Vendor were set, it yields the InvoiceJson and then the VendorJson.
    /// </summary>
    public override IEnumerable<object> GetValues()
    {
        foreach (var response in
        new object?[]
        {
            Account,
            Attachment,
            Customer,
            CustomerType,
            Department,
            Employee,
            Invoice,
            Item,
            Payment,
            PaymentMethod,
            Purchase,
            TaxAgency,
            Term,
            TimeActivity,
            Vendor,
        }.WhereIsNotNull())
        {
            // Yielding makes the sequence lazy, so the properties are read when a caller
            // enumerates the result, not when GetValues is called.
            yield return response;
        }
    }
}
