/*
 * Immutable record for one time-activity entry in a PracticePanther list, linking account,
 * project, user, product and invoice item with hours, rate and total. String properties default to
 * empty text; reference-typed properties stay null unless set. Its debugger summary shows name,
 * status and total.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record TimeActivityListJson : JsonBase
{
	public bool IsTimeEntriesSelected { get; init; }

	public bool IsTimerStarted { get; init; }

	public string Name { get; init; } = "";

	public string StatusName { get; init; } = "";

	public AccountJson Account { get; init; }

	public ProjectJson Project { get; init; }

	public UserReferenceJson User { get; init; }

	public QuickReferenceJson Product { get; init; }

	public object UtbmsCode { get; init; }

	public string Description { get; init; } = "";

	public string Notes { get; init; } = "";

	public DateTimeOffset Date { get; init; }

	public decimal Hours { get; init; }

	public decimal HourlyRate { get; init; }

	public decimal Total { get; init; }

	public DateTimeOffset CreatedDate { get; init; }

	public UserReferenceJson CreatedBy { get; init; }

	public BillableEntryStatus Status { get; init; }

	public InvoiceItemJson SaleDocumentItem { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Name goes in the data region and Status in the status region. Total is the postfix,
		// formatted with the "C" currency specifier, so the symbol and separators follow the
		// current culture: 125.5 might read "$125.50".
		return ((DisplayBuilderRegion)base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status).Add((object)Status).Postfix.Add($"{Total:C}");
	}
}
