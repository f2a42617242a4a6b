using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Common.Galnonix.Agents;

// The records of the firm that the loaders fill in where the source has nothing to say: the
// settings groups a new contact or case file takes, the practice area, rate class, posting
// reference an entry falls back to, and the support user who is made responsible
// for a new case file. Each is the first listed record of its kind that carries the name its
// class ends in; null when the firm has none.

public class BillingGroupApiCache_Default : AsyncValue<BillingGroupJson>.FirstOrDefault<BillingGroupApiQuery>
{
	protected override IAsyncEnumerable<BillingGroupJson> Where(IAsyncEnumerable<BillingGroupJson> Input)
		=> Input.Where(x => "Default".AsText().Equals(x.Name));
}

public class CaseFileGroupApiCache_Default : AsyncValue<CaseFileGroupJson>.FirstOrDefault<CaseFileGroupApiQuery>
{
	protected override IAsyncEnumerable<CaseFileGroupJson> Where(IAsyncEnumerable<CaseFileGroupJson> Input)
		=> Input.Where(x => "Default".AsText().Equals(x.Name));
}

public class InterestGroupApiCache_Default : AsyncValue<InterestGroupJson>.FirstOrDefault<InterestGroupApiQuery>
{
	protected override IAsyncEnumerable<InterestGroupJson> Where(IAsyncEnumerable<InterestGroupJson> Input)
		=> Input.Where(x => "Default".AsText().Equals(x.Name));
}

public class TaxGroupApiCache_Exempt : AsyncValue<TaxGroupJson>.FirstOrDefault<TaxGroupApiQuery>
{
	protected override IAsyncEnumerable<TaxGroupJson> Where(IAsyncEnumerable<TaxGroupJson> Input)
		=> Input.Where(x => "Exempt".AsText().Equals(x.Name));
}

public class PracticeAreaApiCache_Default : AsyncValue<PracticeAreaJson>.FirstOrDefault<PracticeAreaApiCache>
{
	protected override IAsyncEnumerable<PracticeAreaJson> Where(IAsyncEnumerable<PracticeAreaJson> Input)
		=> Input.Where(x => "Default".AsText().Equals(x.Name));
}

public class PostingReferenceApiCache_Default : AsyncValue<PostingReferenceJson>.FirstOrDefault<PostingReferenceApiCache>
{
	protected override IAsyncEnumerable<PostingReferenceJson> Where(IAsyncEnumerable<PostingReferenceJson> Input)
		=> Input.Where(x => "Default".AsText().Equals(x.Name));
}

public class RateClassApiCache_Standard : AsyncValue<RateClassJson>.FirstOrDefault<RateClassApiQuery>
{
	protected override IAsyncEnumerable<RateClassJson> Where(IAsyncEnumerable<RateClassJson> Input)
		=> Input.Where(x => "Standard".AsText().Equals(x.Name));
}

/// <summary>
/// The support user goes by its display name.
/// </summary>
public class UserApiCache_Support : AsyncValue<UserJson>.FirstOrDefault<UserApiCache>
{
	protected override IAsyncEnumerable<UserJson> Where(IAsyncEnumerable<UserJson> Input)
		=> Input.Where(x => "Support".AsText().Equals(x.DisplayName));
}
