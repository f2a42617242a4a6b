/*
 * Holds one invoice line item with init-only properties: an optional reference to its invoice and
 * a name, which the debugger display adds after the base output.
 */
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial {
	[PublicAPI]
	public record InvoiceItemJson : JsonBase {
		public InvoiceReferenceJson? SaleDocument { get; init; }
		public string                Name         { get; init; } = string.Empty;

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add(Name);
	}
}
