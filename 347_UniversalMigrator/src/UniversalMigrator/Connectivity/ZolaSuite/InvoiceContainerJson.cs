using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	/// <summary>
	/// Represents the structure to stored invoice.
	/// </summary>
	public record InvoiceContainerJson : JsonRecord
	{
		/// <summary>
		/// The invoice.
		/// </summary>
		public InvoiceJson? Invoice
		{
			// Null when the wrapper arrives without an invoice, so check it before use.
			get;
			init;
		}
	}
}
