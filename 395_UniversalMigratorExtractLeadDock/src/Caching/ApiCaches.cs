using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeadDocket.Caching;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Extract.LeadDocket;

// The queries read a JSON type from its endpoint on every read; the caches load one once and keep
// it by id, the lookups group a cache's values by a name (see AsyncDictionary and AsyncLookup).

public class ContactCustomFieldDefinitionApiQuery : ApiQuery<long, ContactCustomFieldDefinitionJson>;

public class ContactSummaryApiQuery : ApiQuery<long, ContactSummaryJson>;

/// <summary>
/// Each listed contact in full, read one by one; a contact that no longer reads is left out.
/// </summary>
public class ContactApiQuery : ApiQuery<long, ContactJson>
{
	public required ContactSummaryApiQuery Contacts { protected get; init; }

	protected override async IAsyncEnumerable<ContactJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Contact in Contacts.WithCancellation(Token).DefaultAwait())
		{
			if (await ApiClient.Contact.GetAsync(Contact.Id, Token).DefaultAwait() is { } Item)
				yield return Item;
		}
	}
}

public class LeadFormDefinitionSummaryApiQuery : ApiQuery<long, LeadFormDefinitionSummaryJson>;

/// <summary>
/// Each lead form with its fields, read one by one.
/// </summary>
public class LeadFormDefinitionDetailApiQuery : ApiQuery<long, LeadFormDefinitionDetailJson>
{
	public required LeadFormDefinitionSummaryApiQuery Forms { protected get; init; }

	protected override async IAsyncEnumerable<LeadFormDefinitionDetailJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Form in Forms.WithCancellation(Token).DefaultAwait())
		{
			if (await ApiClient.LeadFormDefinition.GetAsync(Form.Id, Token).DefaultAwait() is { } Item)
				yield return Item;
		}
	}
}

public class LeadFormDefinitionDetailApiCache : AsyncDictionary<long, LeadFormDefinitionDetailJson>.FromQuery<LeadFormDefinitionDetailApiQuery>;

/// <summary>
/// The leads of every stage, walked stage by stage.
/// </summary>
public class LeadSummaryApiQuery : ApiQuery<long, LeadSummaryJson>
{
	public required MatterStage1ApiCache MatterStage1s { protected get; init; }

	protected override async IAsyncEnumerable<LeadSummaryJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var MatterStage1 in MatterStage1s.Values)
		{
			var Query = ApiClient.Lead.GetQuery(MatterStage1.Id);
			Query.Threads = AgentConcurrency.WebRequests;
			await foreach (var Item in Query.WithCancellation(Token).DefaultAwait())
				yield return Item;
		}
	}
}

public class LeadSummaryApiCache : AsyncDictionary<long, LeadSummaryJson>.FromQuery<LeadSummaryApiQuery>;

/// <summary>
/// Each lead in full, read one by one; a lead that no longer reads is left out.
/// </summary>
public class LeadDetailApiQuery : ApiQuery<long, LeadDetailJson>
{
	public required LeadSummaryApiCache Leads { protected get; init; }

	protected override async IAsyncEnumerable<LeadDetailJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var Lead in Leads.Values)
		{
			if (await ApiClient.Lead.GetAsync(Lead.Id, Token).DefaultAwait() is { } Item)
				yield return Item;
		}
	}
}

public class MarketingSourceApiCache : AsyncDictionary<long, MarketingSourceJson>.FromQuery<MarketingSourceApiQuery>;

public class MarketingSourceApiQuery : ApiQuery<long, MarketingSourceJson>;

/// <summary>
/// Marketing sources by name, ignoring case.
/// </summary>
public class MarketingSourceApiLookup_ByName : AsyncLookup<string, MarketingSourceJson, MarketingSourceJson>.FromQuery<MarketingSourceApiCache>
{
	protected override string GetId(MarketingSourceJson Input) => Input.SourceName;

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

public class MatterCustomFieldDefinitionApiQuery : ApiQuery<long, MatterCustomFieldDefinitionJson>;

public class MatterStage1ApiQuery : ApiQuery<long, MatterStage1Json>;

public class MatterStage1ApiCache : AsyncDictionary<long, MatterStage1Json>.FromQuery<MatterStage1ApiQuery>;

/// <summary>
/// The sub-stages of every stage, by their own ids.
/// </summary>
public class MatterStage2ApiCache : AsyncDictionary<long, MatterStage2Json>
{
	public required MatterStage1ApiCache MatterStage1s { protected get; init; }

	protected override IAsyncEnumerable<MatterStage2Json> GetValuesAsync() => MatterStage1s.Values.SelectMany(x => x.SubStatuses.EmptyIfNull()).ToAsyncEnumerable();
}

public class OfficeApiQuery : ApiQuery<long, OfficeJson>;

public class OfficeApiCache : AsyncDictionary<long, OfficeJson>.FromQuery<OfficeApiQuery>;

/// <summary>
/// Offices by name, ignoring case.
/// </summary>
// Takes its values from the cache as FromQuery does, under a name of its own: the agents call its
// Query(…) method, which a member named Query of the base would hide.
public class OfficeApiLookup_ByName : AsyncLookup<string, OfficeJson, OfficeJson>
{
	public required OfficeApiCache Offices { protected get; init; }

	protected override IAsyncEnumerable<OfficeJson> GetValuesAsync() => Offices;

	protected override string GetId(OfficeJson Input) => Input.OfficeName!;

	/// <summary>
	/// The first office of the name; a blank or unknown name gives null.
	/// </summary>
	public OfficeApiLookupMatch? Query(string? Name) => Name.IsBlank() || ByIds.TryGetValue(Name).FirstOrDefault() is not { } Office ? null : new(Office);

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// An office that a name was looked up to, with its id.
/// </summary>
public sealed record OfficeApiLookupMatch(OfficeJson Office)
{
	public long? Id => Office.Id;
}

public class PracticeAreaApiQuery : ApiQuery<long, PracticeAreaJson>;

public class PracticeAreaApiCache : AsyncDictionary<long, PracticeAreaJson>.FromQuery<PracticeAreaApiQuery>;

/// <summary>
/// Practice areas by their type name (the case type of a lead), ignoring case.
/// </summary>
public class PracticeAreaApiLookup_ByName : AsyncLookup<string, PracticeAreaJson, PracticeAreaJson>.FromQuery<PracticeAreaApiCache>
{
	protected override string GetId(PracticeAreaJson Input) => Input.TypeName!;

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

public class ReferralSourceApiQuery : ApiQuery<long, ReferralSourceJson>;

public class ReferralSourceApiCache : AsyncDictionary<long, ReferralSourceJson>.FromQuery<ReferralSourceApiQuery>;

public class TagApiQuery : ApiQuery<long, TagJson>;

public class TagApiCache : AsyncDictionary<long, TagJson>.FromQuery<TagApiQuery>;

public class UserApiQuery : ApiQuery<long, UserJson>;

public class UserApiCache : AsyncDictionary<long, UserJson>.FromQuery<UserApiQuery>;

/// <summary>
/// Users by e-mail address, ignoring case.
/// </summary>
// Takes its values from the cache as FromQuery does, under a name of its own: the agents call its
// Query(…) method, which a member named Query of the base would hide.
public class UserApiLookup_ByEmail : AsyncLookup<string, UserJson, UserJson>
{
	public required UserApiCache Users { protected get; init; }

	protected override IAsyncEnumerable<UserJson> GetValuesAsync() => Users;

	protected override string GetId(UserJson Input) => Input.Email!;

	/// <summary>
	/// The e-mail with the first user that has it (null where none has).
	/// </summary>
	public KeyValuePair<string, UserJson?> Query(string? Email)
		=> new(Email ?? "", Email.IsBlank() ? null : ByIds.TryGetValue(Email).FirstOrDefault());

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// Users by full name (first and last name with one space between), ignoring case.
/// </summary>
// Takes its values from the cache as FromQuery does, under a name of its own: the agents call its
// Query(…) method, which a member named Query of the base would hide.
public class UserApiLookup_ByFullName : AsyncLookup<string, UserJson, UserJson>
{
	public required UserApiCache Users { protected get; init; }

	protected override IAsyncEnumerable<UserJson> GetValuesAsync() => Users;

	protected override string GetId(UserJson Input) => new[] { Input.FirstName, Input.LastName }.WhereIsNotBlank().JoinSpace(1);

	/// <summary>
	/// Each name given (blank ones left out, each name once) with the first user of that full name
	/// (null where none has it).
	/// </summary>
	public KeyValuePair<string, UserJson?>[] Query(params string?[] FullNames)
		=> [.. FullNames.WhereIsNotBlank().Select(x => x!).Distinct(StringComparer.InvariantCultureIgnoreCase).Select(x => new KeyValuePair<string, UserJson?>(x, ByIds.TryGetValue(x).FirstOrDefault()))];

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

public class ExpenseApiQuery : ApiQuery<long, ExpenseJson>;
