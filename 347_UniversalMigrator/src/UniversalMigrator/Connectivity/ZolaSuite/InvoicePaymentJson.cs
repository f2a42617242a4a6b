using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable
#pragma warning disable CA1819 // Properties should not return arrays

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	/// <summary>
	/// Represents the structure of the payments in the invoice.
	/// </summary>
	public record InvoicePaymentJson : JsonRecord<long>
	{
		/// <summary>
		/// The amount of the payment
		/// </summary>
		public decimal Amount
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the account of the payment.
		/// </summary>
		/// <value> The account. </value>
		public string? Account
		{
			get;
			init;
		}

		/// <summary>
		/// The destination account id of the payment.
		/// </summary>
		public long DestinationAccountId
		{
			// Non-nullable, so a missing account id reads as 0.
			get;
			init;
		}

		/// <summary>
		/// The date and timestamp of when the payment was made.
		/// </summary>
		[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
		public DateTimeOffset Date
		{
			// Read through the epoch converter; an absent value leaves default(DateTimeOffset).
			get;
			init;
		}

		/// <summary>
		/// The date and timestamp when the payment made was allocated to the invoice.
		/// </summary>
		[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
		public DateTimeOffset AllocatedDate
		{
			// May differ from Date, since a payment can be allocated to the invoice after it was
			// made.
			get;
			init;
		}

		/// <summary>
		/// The payment method reference id.
		/// </summary>
		public long PaymentMethodId
		{
			get;
			init;
		}

		/// <summary>
		/// The payment method reference.
		/// </summary>
		public string? PaymentMethod
		{
			get;
			init;
		}

		/// <summary>
		/// The check number reference
		/// </summary>
		public string? CheckNumber
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value> The type. </value>
		public string? Type
		{
			get;
			init;
		}

		/// <summary>
		/// The notes on the payment
		/// </summary>
		public string? Notes
		{
			get;
			init;
		}

		/// <summary>
		/// The status if the payment was deleted.
		/// </summary>
		public bool? IsDeleted
		{
			// Nullable so that "not sent" stays distinct from an explicit false; treat null as
			// unknown rather than as not deleted.
			get;
			init;
		}

		/// <summary>
		/// The paymenty type of the payment.
		/// </summary>
		public string? PaymentType
		{
			get;
			init;
		}

		/// <summary>
		/// The associated matter id with the invoice.
		/// </summary>
		public long MatterId
		{
			get;
			init;
		}

		/// <summary>
		/// Shows Id, Type and Amount, enough to tell payments apart when several sit on one
		/// invoice.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(Id)
				.Type.Add(Type)
				.Data.Add(Amount);
		}
	}
}
