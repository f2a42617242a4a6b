/*
 * Immutable payment record keyed by a long id, holding totals, void and write-off flags, and an
 * optional list of payment applications.
 */
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.Tallerel
;
public record PaymentJson:JsonBase<long>
{
	public bool IsVoid
	{
		get;init;
	}
	public bool IsWriteOff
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
	public DateTime? Date
	{
		get;init;
	}
	public long? ProjectId
	{
		get;init;
	}
	public decimal Total
	{
		get;init;
	}
	public decimal UnappliedBalance
	{
		get;init;
	}
	public string ReferenceNumber
	{
		get;init;
	}
	public string Source
	{
		get;init;
	}
	/// <summary>
	/// Null means no list was supplied, which differs from an empty list.
	/// </summary>
	public ImmutableArray<PaymentApplicationJson>? PaymentApplications
	{
		get;init;
	}
	/// <summary>
	/// Extends the base display by adding Total to the data section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Total);
	}
}
