/*
 * Builds a dictionary of payment types keyed by PaymentTypeGuid, taking them from every trust
 * office response that TrustOfficeQuery yields.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
internal class PaymentTypeCache : AsyncDictionary<string, TrustOfficeJsonPaymentType>
{
	public required TrustOfficeQuery Query { protected get; init; }

	protected override string GetId(TrustOfficeJsonPaymentType Input) => Input.PaymentTypeGuid;

	/// <summary>
	/// A null PaymentTypeList counts as empty. DistinctBy keeps only the first payment type seen
	/// for each GUID, so GetId never meets the same key twice.
	/// </summary>
	protected override IAsyncEnumerable<TrustOfficeJsonPaymentType> GetValuesAsync() => Query.SelectMany(x => x.PaymentTypeList.EmptyIfNull()).DistinctBy(x => x.PaymentTypeGuid);
}
