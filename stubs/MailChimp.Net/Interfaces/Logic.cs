// Stands in for the logic interfaces of MailChimp.Net.Interfaces (MailChimp.Net.V3, not served): the
// calls the tree makes.
using MailChimp.Net.Core;
using MailChimp.Net.Models;

namespace MailChimp.Net.Interfaces;

public interface IApiLogic
{
	/// <summary>The account and login behind the token (GET /).</summary>
	Task<ApiInfo> GetInfoAsync();
}

public interface IListLogic
{
	Task<IEnumerable<List>> GetAllAsync(ListRequest? request = null);
}

public interface IMemberLogic
{
	Task<IEnumerable<Member>> GetAllAsync(string listId, MemberRequest? memberRequest = null);
}

public interface IListSegmentLogic
{
	Task<IEnumerable<ListSegment>> GetAllAsync(string listId, ListSegmentRequest? request = null);
}

public interface IInterestCategoryLogic
{
	Task<IEnumerable<InterestCategory>> GetAllAsync(string listId, InterestCategoryRequest? request = null);
}

public interface IInterestLogic
{
	Task<IEnumerable<Interest>> GetAllAsync(string listId, string interestCategoryId, QueryableBaseRequest? request = null);
}

public interface INoteLogic
{
	/// <summary>The notes of one member, given by email address or subscriber hash.</summary>
	Task<IEnumerable<Note>> GetAllAsync(string listId, string emailAddressOrHash, QueryableBaseRequest? request = null);
}
