/*
 * Abstract init-only record with the fields common to activities, and a debugger summary that adds
 * the billing status and notes to the base one.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public abstract record ActivityJson : JsonBase <long>, ICreatedAt {

	public string Notes { get; init; }

	public long ProjectId { get; init; }

	public decimal TotalAmount { get; init; }

	public long FirmUserId { get; init; }

	public string BillableStatus { get; init; }

	/// <summary>
	/// Nullable, so an activity need not carry an invoice id.
	/// </summary>
	public long? InvoiceId { get; init; }

	public DateTime Date { get; init; }

	public DateTime CreatedDate { get; init; }

	public long CreatedBy { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type
			.Add(BillableStatus)
			.Data
			.Add(Notes);
	}

}
