/*
 * Maps entity node names in response payloads to the JSON model types that deserialize them, in
 * both directions. The string constants name the nodes and also serve as property names on the
 * response record, so one constant sets both the wire name and the lookup entry. TypeToNode turns
 * a model type into its node name, and NodeToType turns a node name, matched without regard to
 * case, back into its model type.
 */
using System.Collections.Frozen;

namespace UniversalMigrator.Connectivity.Quickbooks;
public static class DataResponseSchema
{
    public const string Account = "Account";
    /// <summary>
    /// The constant's name differs from its node text, so a lookup for AttachmentJson yields the
    /// wire name Attachable.
    /// </summary>
    public const string Attachment = "Attachable";
    public const string Customer = "Customer";
    public const string CustomerType = "CustomerType";
    public const string Department = "Department";
    public const string Employee = "Employee";
    public const string Invoice = "Invoice";
    public const string Item = "Item";
    public const string Payment = "Payment";
    public const string PaymentMethod = "PaymentMethod";
    public const string Purchase = "Purchase";
    public const string TaxAgency = "TaxAgency";
    public const string Term = "Term";
    public const string TimeActivity = "TimeActivity";
    public const string Vendor = "Vendor";

    /// <summary>
    /// Keyed by Type with default equality; looking up a type that is not listed here makes the
    /// indexer throw KeyNotFoundException.
    /// </summary>
    public static FrozenDictionary<Type, string> TypeToNode { get; } = new (Type, string)[]
    {
        (typeof(AccountJson), Account),
        (typeof(AttachmentJson), Attachment),
        (typeof (EmployeeJson), Employee),
        (typeof (CustomerJson), Customer),
        (typeof (CustomerTypeJson), CustomerType),
        (typeof (DepartmentJson), Department),
        (typeof (InvoiceJson), Invoice),
        (typeof (ItemJson), Item),
        (typeof (PaymentJson), Payment),
        (typeof (PaymentMethodJson), PaymentMethod),
        (typeof (PurchaseJson), Purchase),
        (typeof (TaxAgencyJson), TaxAgency),
        (typeof (TermJson), Term),
        (typeof(TimeActivityJson), TimeActivity),
        (typeof(VendorJson), Vendor),
    }
    .ToFrozenDictionary(x => x.Item1, x => x.Item2);

    /// <summary>
    /// Built from the same pairs as TypeToNode with each tuple reversed, so the two tables must be
    /// edited together. The case-insensitive comparer lets both "invoice" and "INVOICE" return
    /// typeof(InvoiceJson).
    /// </summary>
    public static FrozenDictionary<string, Type> NodeToType { get; } = new (Type, string)[]
    {
        (typeof(AccountJson), Account),
        (typeof(AttachmentJson), Attachment),
        (typeof (EmployeeJson), Employee),
        (typeof (CustomerJson), Customer),
        (typeof (CustomerTypeJson), CustomerType),
        (typeof (DepartmentJson), Department),
        (typeof (InvoiceJson), Invoice),
        (typeof (ItemJson), Item),
        (typeof (PaymentJson), Payment),
        (typeof (PaymentMethodJson), PaymentMethod),
        (typeof (PurchaseJson), Purchase),
        (typeof (TaxAgencyJson), TaxAgency),
        (typeof (TermJson), Term),
        (typeof(TimeActivityJson), TimeActivity),
        (typeof(VendorJson), Vendor),
    }
    .ToFrozenDictionary(x => x.Item2, x => x.Item1, StringComparer.InvariantCultureIgnoreCase);
}
