/*
 * Reads a project's payments either from the org-scoped grouped endpoint, flattening its groups,
 * or from the project-scoped legacy list.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Tallerel;

public class PaymentEndpoint : Endpoint
{
	public async Task<ImmutableArray<PaymentJson>?> ListAsync(long OrgId, long ProjectId, CancellationToken Token = default)
	{
		var results = await GetDataItemAsync<GroupedPaymentResponseJson>($"/fv-app/v2/orgs/{OrgId}/payments?projectId={ProjectId}&versionString=3", Token).DefaultAwait();

		// Groups are flattened in order into one array, so groups of 2 and 3 payments give 5, and
		// a flattened array is returned rather than null.
		var payments = (results?.GroupedPayments).EmptyIfNull().SelectMany(x => x.Payments.EmptyIfNull()).ToImmutableArray();

		return payments;
	}

	public async Task<ImmutableArray<PaymentJson>?> ListLegacyAsync(long ProjectId, CancellationToken Token)
	{
		var payments = await GetDataListAsync<PaymentJson>($"/core/projects/{ProjectId}/payments", Token).DefaultAwait();

		return payments;
	}
}
