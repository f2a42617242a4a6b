using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

/// <summary>
/// Reads the signed-in user's default company.
/// </summary>
public class CompanyApiQuery : ApiQuery<CompanyJson>
{
	protected override async IAsyncEnumerable<CompanyJson> GetValuesAsync(ApiClient ApiClient, UserJson User,
		[EnumeratorCancellation] CancellationToken Token)
	{
		if (await ApiClient.CompanyItem.GetAsync(User.Default_Company_Id ?? throw new InvalidOperationException(), Token).DefaultAwait() is { } Company)
			yield return Company;
	}
}

/// <summary>
/// The signed-in user's default company, read once.
/// </summary>
public class CurrentCompanyApiCache : AsyncValue<CompanyJson>.FirstOrDefault<CompanyApiQuery>;
