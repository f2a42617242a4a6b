/*
 * Record for one invoice entry within a payment, pairing an invoice id with a whole-number amount.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record PaymentJsonInvoice : JsonRecord
	{
		/// <summary>
		/// Maps the JSON "$type" member, which cannot be written as a C# identifier.
		/// </summary>
		[JsonPropertyName("$type")]
		public string JsonType
		{
			get;
			init;
		} = null!;

		public string InvoiceId
		{
			get;
			init;
		} = null!;

		public long Amount
		{
			get;
			init;
		}

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Amount);
		}
	}
}
