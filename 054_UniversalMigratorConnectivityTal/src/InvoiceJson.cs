/*
 * Immutable invoice record keyed by a long id. It carries dates, balances, status flags and
 * project and creator references, and builds its debugger summary on top of the base record's.
 */
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.Tallerel
;
public record InvoiceJson:JsonBase<long>
{
	public long InvoiceNumber
	{
		get;init;
	}
	public long TermsId
	{
		get;init;
	}
	public DateTime? DueDate
	{
		get;init;
	}
	public DateTime DefaultDueDate
	{
		get;init;
	}
	public DateTime InvoiceDate
	{
		get;init;
	}
	public long Mode
	{
		get;init;
	}
	public IdReferenceJson<long,UserJson>? CreatedByUser
	{
		get;init;
	}
	public IdReferenceJson<long,ProjectJson> Project
	{
		get;init;
	}
	public decimal TotalBalance
	{
		get;init;
	}
	public decimal PaidBalance
	{
		get;init;
	}
	public decimal OutstandingBalance
	{
		get;init;
	}
	public DateTime? SentDate
	{
		get;init;
	}
	public DateTime? LastUpdatedDate
	{
		get;init;
	}
	public DateTime CreatedDate
	{
		get;init;
	}
	public DateTime? WrittenOffDate
	{
		get;init;
	}
	public bool IsOverdue
	{
		get;init;
	}
	public bool IsApproved
	{
		get;init;
	}
	public bool IsDeleted
	{
		get;init;
	}
	public bool IsFinalized
	{
		get;init;
	}
	public bool IsPendingApproval
	{
		get;init;
	}
	public bool IsSent
	{
		get;init;
	}
	public bool IsVoided
	{
		get;init;
	}
	public DateTime? StartDate
	{
		get;init;
	}
	public DateTime? EndDate
	{
		get;init;
	}
	/// <summary>
	/// Chains off the base display: the prefix gets the invoice number, data gets PaidBalance and
	/// TotalBalance back to back with no separator (paid 5, total 20 shows "520"), and status gets
	/// the overdue flag.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Prefix
			.Add($"{InvoiceNumber}").Data
			.Add($"{PaidBalance}{TotalBalance}").Status
			.IsOverdue(IsOverdue);
	}
}
