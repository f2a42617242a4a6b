/*
 * Declares the typed endpoint properties. The ApiClient constructor assigns each one once, with
 * that client as its ApiClient.
 */
using System.Collections.Immutable;
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;
using Intuit.Ipp.QueryFilter;
using Intuit.Ipp.Security;

namespace UniversalMigrator.Connectivity.Quickbooks;

public partial class ApiClient
{
    public AccountEndpoint Account { get; }
    public AttachmentEndpoint Attachment { get; }
    public CustomerEndpoint Customer { get; }
    public CustomerTypeEndpoint CustomerType { get; }
    public DepartmentEndpoint Department { get; }
    public EmployeeEndpoint Employee { get; }
    public InvoiceEndpoint Invoice { get; }
    public ItemEndpoint Item { get; }
    public PaymentEndpoint Payment { get; }
    public PaymentMethodEndpoint PaymentMethod { get; }
    public PurchaseEndpoint Purchase { get; }
    public TaxAgencyEndpoint TaxAgency { get; }
    public TermEndpoint Term { get; }
    public TimeActivityEndpoint TimeActivity { get; }
    public VendorEndpoint Vendor { get; }
    public QueryEndpoint Query { get; }

    /// <summary>
    /// Holds the same endpoint objects as one list for GetEndpoint to search by type. A property
    /// added above must also be added to the array built in the constructor.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }
}
