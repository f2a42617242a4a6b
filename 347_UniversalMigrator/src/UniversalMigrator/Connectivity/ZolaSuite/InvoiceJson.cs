using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable
#pragma warning disable CA1819 // Properties should not return arrays

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	/// <summary>
	/// Represents the structure to hold an invoice.
	/// </summary>
	public record InvoiceJson : JsonRecord<long>
	{
		/// <summary>
		/// The invoice number that identifies the invoice.
		/// </summary>
		public string? InvoiceNo
		{
			// Null when the service sends no number, so callers must not assume every invoice has
			// one.
			get;
			init;
		}

		/// <summary>
		/// The date and timestamp the invoice was created.
		/// </summary>
		[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
		public DateTimeOffset Date
		{
			// Read through the epoch converter; being non-nullable, an absent value leaves
			// default(DateTimeOffset) rather than null.
			get;
			init;
		}

		/// <summary>
		/// The due date and timestamp for the invoice.
		/// </summary>
		[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
		public DateTimeOffset DueDate
		{
			get;
			init;
		}

		/// <summary>
		/// The reference matter id for the invoice, if one exists.
		/// </summary>
		public long MatterId
		{
			// Non-nullable, so an invoice without a matter reads as 0 rather than null; test for 0
			// before looking up a matter.
			get;
			init;
		}

		/// <summary>
		/// The Client Id reference for the invoice.
		/// </summary>
		public long ClientId
		{
			get;
			init;
		}

		/// <summary>
		/// The note reference for the invoice.
		/// </summary>
		public string? Note
		{
			get;
			init;
		}

		/// <summary>
		/// The printing note for the invoice.
		/// </summary>
		public string? PrintingNote
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the tax rate for this invoice.
		/// </summary>
		/// <value> The tax rate for this invoice. </value>
		public decimal TaxRate
		{
			// Decimal keeps money and rates exact, with no binary floating-point rounding when
			// totals are compared or summed.
			get;
			init;
		}

		/// <summary>
		/// Stores the subtotal amount for this invoice.
		/// </summary>
		/// <value> The subtotal amount for this invoice. </value>
		public decimal Subtotal
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the discount amount for this invoice.
		/// </summary>
		/// <value> The discount amount for this invoice. </value>
		public decimal SubTotalDiscount
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the tax amount for this invoice.
		/// </summary>
		/// <value> The tax amount for this invoice. </value>
		public decimal Tax
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the total amount for this invoice.
		/// </summary>
		/// <value> The total amount for this invoice. </value>
		public decimal Total
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the paid status for this invoice.
		/// </summary>
		/// <value> The paid status for this invoice. </value>
		public string? PaidStatus
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the amount paid for this invoice.
		/// </summary>
		public decimal Paid
		{
			// The service reports this amount as is; nothing here checks it against Total or
			// Balance.
			get;
			init;
		}

		/// <summary>
		/// Stores the amount written off for this invoice.
		/// </summary>
		/// <value> The amount written off for this invoice. </value>
		public decimal WriteOffAmt
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the written off text for this invoice.
		/// </summary>
		/// <value> The written off text for this invoice. </value>
		public string? WriteOffText
		{
			get;
			init;
		}

		/// <summary>
		/// Stores the balance amount of this invoice.
		/// </summary>
		/// <value> The balance amount due for this invoice. </value>
		public decimal Balance
		{
			// Taken from the service as sent, not computed from Total, Paid and WriteOffAmt.
			get;
			init;
		}

		/// <summary>
		/// Stores a value indicating whether this invoice is a pre-bill active invoice.
		/// </summary>
		/// <value> <see langword="true" /> if this invoice is a pre-bill active invoice; otherwise, <see langword="false" />. </value>
		public bool IsPreBillActive
		{
			get;
			init;
		}

		/// <summary>
		/// Stores a value indicating whether is a draft invoice.
		/// </summary>
		/// <value> <see langword="true" /> if this invoice is a draft; otherwise, <see langword="false" />. </value>
		public bool IsDraft
		{
			get;
			init;
		}

		/// <summary>
		/// Stores a value indicating whether this invoice is pending approval.
		/// </summary>
		/// <value> <see langword="true" /> if this invoice is pending approval; otherwise, <see langword="false" />. </value>
		public bool IsPendingApproval
		{
			get;
			init;
		}

		/// <summary>
		/// Stores a value indicating whether this invoice is voided.
		/// </summary>
		/// <value> <see langword="true" /> if this invoice is voided; otherwise, <see langword="false" />. </value>
		public bool IsVoided
		{
			get;
			init;
		}

		/// <summary>
		/// The date and timestamp of when the invoice was voided.
		/// </summary>
		[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
		public DateTimeOffset VoidedDate
		{
			// Non-nullable, so an invoice that was never voided still carries a value here,
			// default(DateTimeOffset) when absent; read it only together with IsVoided.
			get;
			init;
		}

		/// <summary>
		/// List of all the produced Time Entries.
		/// </summary>
		public ImmutableArray<InvoiceItemJson>? Details
		{
			// Nullable so a missing property reads as null instead of a default ImmutableArray,
			// which would throw on enumeration; an empty list arrives as an empty array.
			get;
			init;
		}

		/// <summary>
		/// List of all the produced payment objects.
		/// </summary>
		public ImmutableArray<InvoicePaymentJson>? Payments
		{
			// Same rule as Details: null when absent, empty when the service sends an empty list.
			get;
			init;
		}

		/// <summary>
		/// The status if the matter is deleted.
		/// </summary>
		public bool isMatterDeleted
		{
			// The lower-case name is kept as it stands; renaming it can change which JSON property
			// binds here.
			get;
			init;
		}
	}
}
