/*
 * Reads the current company from CurrentCompanyApiCache and exposes three of its collections as
 * queries: team members with the owner, project types, and lead sources. Project types and lead
 * sources each feed a string-keyed dictionary cache. Each dictionary then feeds a lookup keyed by
 * label, so the order is company cache, query, dictionary, label lookup.
 */
using Microsoft.Playwright;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class CurrentCompanyTeamMemberApiQuery : AsyncQuery<CompanyJsonTeamMember>
{
	public required CurrentCompanyApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<CompanyJsonTeamMember> GetValuesAsync(CancellationToken Token)
	{
		// A null Team_Members list yields nothing here rather than failing, because of
		// EmptyIfNull.
		foreach (CompanyJsonTeamMember entry in (await Cache.Required()).Team_Members.EmptyIfNull())
			yield return entry;

		// The owner is yielded after the team members, and only when Owner is not null; Required
		// is awaited again for this check.
		if (await Cache.Required() is { Owner: { } owner })
			yield return owner;
	}
}

public class CurrentCompanyProjectTypeApiQuery : AsyncQuery<CompanyJsonProjectType>
{
	public required CurrentCompanyApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<CompanyJsonProjectType> GetValuesAsync(CancellationToken Token)
	{
		foreach (CompanyJsonProjectType entry in (await Cache.Required()).Project_Types.EmptyIfNull())
			yield return entry;
	}
}

public class ProjectTypeApiCache
	: AsyncDictionary<string, CompanyJsonProjectType, CompanyJsonProjectType>.FromQuery<
		CurrentCompanyProjectTypeApiQuery>;


public class ProjectTypeApiCache_ByLabel
	: AsyncLookup<string, CompanyJsonProjectType, CompanyJsonProjectType>.FromQuery<ProjectTypeApiCache>
{
	/// <summary>
	/// Entries are grouped by Label instead of the dictionary's own key, so callers can find a
	/// project type by its display label.
	/// </summary>
	protected override string GetId(CompanyJsonProjectType Input) => Input.Label;
}

public class CurrentCompanyReferralSourceApiQuery : AsyncQuery<CompanyJsonLeadSource>
{
	public required CurrentCompanyApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<CompanyJsonLeadSource> GetValuesAsync(CancellationToken Token)
	{
		foreach (CompanyJsonLeadSource entry in (await Cache.Required()).Lead_Sources.EmptyIfNull())
			yield return entry;
	}
}

/// <summary>
/// Referral sources are built from the company's Lead_Sources entries, so this cache holds
/// CompanyJsonLeadSource values.
/// </summary>
public class ReferralSourceApiCache
	: AsyncDictionary<string, CompanyJsonLeadSource, CompanyJsonLeadSource>.FromQuery<
		CurrentCompanyReferralSourceApiQuery>;


public class ReferralSourceApiCache_ByLabel
	: AsyncLookup<string, CompanyJsonLeadSource, CompanyJsonLeadSource>.FromQuery<ReferralSourceApiCache>
{
	/// <summary>
	/// Entries are keyed by Label, the same way project types are in ProjectTypeApiCache_ByLabel.
	/// </summary>
	protected override string GetId(CompanyJsonLeadSource Input) => Input.Label;
}
