/*
 * Binds the generic cache and query bases to concrete QuickBooks types. Each query-cache subclass
 * holds one Intuit entity type keyed by Id. The payment method cache is filled from
 * PaymentMethodApiQuery, and vendor expenses use the report cache.
 */
using Intuit.Ipp.Data;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Common.Quickbooks.Agents;

public class PaymentMethodApiQuery
  : ApiQuery<PaymentMethodJson>;
/// <summary>
/// Its entries come from PaymentMethodApiQuery, so they reflect the default client's filter
/// results.
/// </summary>
public class PaymentMethodApiCache
  : AsyncDictionary<string,PaymentMethodJson,PaymentMethodJson>.FromQuery<PaymentMethodApiQuery>;
public class AttachableApiClientCache 
  : ApiClientQueryCache<Attachable>;
public class CreditMemoApiClientCache
  : ApiClientQueryCache<CreditMemo>;
public class CustomerApiClientCache
  : ApiClientQueryCache<Customer>;
public class DepartmentApiClientCache
  : ApiClientQueryCache<Department>;
public class EmployeeApiClientCache
  : ApiClientQueryCache<Employee>;
public class InvoiceApiClientCache
  : ApiClientQueryCache<Invoice>;
public class ItemApiClientCache
  : ApiClientQueryCache<Item>;
public class PaymentApiClientCache
  : ApiClientQueryCache<Payment>;
public class ReimburseChargeApiClientCache 
  : ApiClientQueryCache<ReimburseCharge>;
public class TimeActivityApiClientCache
  : ApiClientQueryCache<TimeActivity>;
public class VendorApiClientCache
  : ApiClientQueryCache<Vendor>;
public class VendorExpenseApiClientCache
  : ApiClientReportCache<VendorExpenses>
{
  /// <summary>
  /// Unlike the query caches, which take ApiClients as a required init property, this cache
  /// receives the client lookup through its constructor.
  /// </summary>
  public VendorExpenseApiClientCache(UserApiClientLookup ApiClients)
    : base(ApiClients) {}
}
