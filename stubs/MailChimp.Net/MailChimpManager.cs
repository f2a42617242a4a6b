// Stands in for MailChimp.Net.MailChimpManager (MailChimp.Net.V3, not served): the API areas the tree
// calls, each reading the Marketing API v3 of the options' data center.
using MailChimp.Net.Core;
using MailChimp.Net.Interfaces;
using MailChimp.Net.Logic;
using Microsoft.Extensions.Options;

namespace MailChimp.Net;

public class MailChimpManager
{
	public MailChimpManager(IOptions<MailChimpOptions> optionsAccessor)
	{
		var Connection = new ApiConnection(optionsAccessor.Value);

		Api = new ApiLogic(Connection);
		Lists = new ListLogic(Connection);
		Members = new MemberLogic(Connection);
		ListSegments = new ListSegmentLogic(Connection);
		InterestCategories = new InterestCategoryLogic(Connection);
		Interests = new InterestLogic(Connection);
		Notes = new NoteLogic(Connection);
	}

	public IApiLogic Api { get; }

	public IListLogic Lists { get; }

	public IMemberLogic Members { get; }

	public IListSegmentLogic ListSegments { get; }

	public IInterestCategoryLogic InterestCategories { get; }

	public IInterestLogic Interests { get; }

	public INoteLogic Notes { get; }
}
