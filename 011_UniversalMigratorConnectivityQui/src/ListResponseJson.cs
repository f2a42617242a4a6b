/*
 * Models a list-query response whose body may hold any of fifteen entity arrays, each bound to its
 * own JSON key, and flattens them into one sequence of objects. The serializer fills only the
 * arrays the payload carries. GetValues then joins them in declaration order, drops null elements
 * and hands the result out lazily. Fault and time fields come from the ResponseJson base.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks
{
    public record ListResponseJson : ResponseJson
    {
        /// <summary>
        /// Nullable so that a key absent from the payload stays null rather than becoming an empty
        /// array, since System.Text.Json leaves an unmatched property at its default.
        /// </summary>
        [JsonPropertyName("Account")]
        public ImmutableArray<AccountJson>? Account
        {
            get;
            init;
        }

        /// <summary>
        /// The JSON key is Attachable while the property is named Attachment, so binding depends on
        /// the attribute and not on the property name.
        /// </summary>
        [JsonPropertyName("Attachable")]
        public ImmutableArray<AttachmentJson>? Attachment
        {
            get;
            init;
        }

        [JsonPropertyName("Customer")]
        public ImmutableArray<CustomerJson>? Customer
        {
            get;
            init;
        }

        [JsonPropertyName("CustomerType")]
        public ImmutableArray<CustomerTypeJson>? CustomerType
        {
            get;
            init;
        }

        [JsonPropertyName("Department")]
        public ImmutableArray<DepartmentJson>? Department
        {
            get;
            init;
        }

        [JsonPropertyName("Employee")]
        public ImmutableArray<EmployeeJson>? Employee
        {
            get;
            init;
        }

        [JsonPropertyName("Invoice")]
        public ImmutableArray<InvoiceJson>? Invoice
        {
            get;
            init;
        }

        [JsonPropertyName("Item")]
        public ImmutableArray<ItemJson>? Item
        {
            get;
            init;
        }

        [JsonPropertyName("Payment")]
        public ImmutableArray<PaymentJson>? Payment
        {
            get;
            init;
        }

        [JsonPropertyName("PaymentMethod")]
        public ImmutableArray<PaymentMethodJson>? PaymentMethod
        {
            get;
            init;
        }

        [JsonPropertyName("Purchase")]
        public ImmutableArray<PurchaseJson>? Purchase
        {
            get;
            init;
        }

        [JsonPropertyName("TaxAgency")]
        public ImmutableArray<TaxAgencyJson>? TaxAgency
        {
            get;
            init;
        }

        [JsonPropertyName("Term")]
        public ImmutableArray<TermJson>? Term
        {
            get;
            init;
        }

        [JsonPropertyName("TimeActivity")]
        public ImmutableArray<TimeActivityJson>? TimeActivity
        {
            get;
            init;
        }

        [JsonPropertyName("Vendor")]
        public ImmutableArray<VendorJson>? Vendor
        {
            get;
            init;
        }

        /// <summary>
        /// Being an iterator, none of this body runs until enumeration starts, and each new
        /// enumeration rebuilds the list from the arrays as they are then.
        /// </summary>
        public override IEnumerable<object> GetValues()
        {
            List<object> list1 = new();
            // The order of these calls fixes the output order: a response with two Customer
            // entries and one Invoice yields both customers before the invoice, whatever their
            // order in the JSON.
            list1.AddRange(Account.EmptyIfNull());
            list1.AddRange(Attachment.EmptyIfNull());
            list1.AddRange(Customer.EmptyIfNull());
            list1.AddRange(CustomerType.EmptyIfNull());
            list1.AddRange(Department.EmptyIfNull());
            list1.AddRange(Employee.EmptyIfNull());
            list1.AddRange(Invoice.EmptyIfNull());
            list1.AddRange(Item.EmptyIfNull());
            list1.AddRange(Payment.EmptyIfNull());
            list1.AddRange(PaymentMethod.EmptyIfNull());
            list1.AddRange(Purchase.EmptyIfNull());
            list1.AddRange(TaxAgency.EmptyIfNull());
            list1.AddRange(Term.EmptyIfNull());
            list1.AddRange(TimeActivity.EmptyIfNull());
            list1.AddRange(Vendor.EmptyIfNull());
            // Null elements inside any array are removed here, and the snapshot means the loop
            // below reads a fixed copy rather than list1 itself.
            var list2 = list1.WhereIsNotNull().ToImmutableArray();
            foreach (var item in list2)
            {
                yield return item;
            }

            yield break;
        }
    }
}
