/*
 * Holds an invoice template name, which defaults to empty, and adds it to the base debugger
 * display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record InvoiceTemplateJson : JsonBase
{
	public string Name { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder )
			.Data.Add( Name );
}
