// Stands in for the logic classes of MailChimp.Net.V3 (not served): the calls the tree makes, each one
// GET of the Marketing API v3.
using System.Security.Cryptography;
using System.Text;
using MailChimp.Net.Core;
using MailChimp.Net.Interfaces;
using MailChimp.Net.Models;

namespace MailChimp.Net.Logic;

internal sealed class ApiLogic(ApiConnection Connection) : IApiLogic
{
	public Task<ApiInfo> GetInfoAsync() => Connection.GetAsync<ApiInfo>("");
}

internal sealed class ListLogic(ApiConnection Connection) : IListLogic
{
	public Task<IEnumerable<List>> GetAllAsync(ListRequest? request = null) =>
		Connection.GetAllAsync<List>("lists", "lists", request);
}

internal sealed class MemberLogic(ApiConnection Connection) : IMemberLogic
{
	public Task<IEnumerable<Member>> GetAllAsync(string listId, MemberRequest? memberRequest = null) =>
		Connection.GetAllAsync<Member>($"lists/{ApiConnection.Escape(listId)}/members", "members", memberRequest);
}

internal sealed class ListSegmentLogic(ApiConnection Connection) : IListSegmentLogic
{
	public Task<IEnumerable<ListSegment>> GetAllAsync(string listId, ListSegmentRequest? request = null) =>
		Connection.GetAllAsync<ListSegment>($"lists/{ApiConnection.Escape(listId)}/segments", "segments", request);
}

internal sealed class InterestCategoryLogic(ApiConnection Connection) : IInterestCategoryLogic
{
	public Task<IEnumerable<InterestCategory>> GetAllAsync(string listId, InterestCategoryRequest? request = null) =>
		Connection.GetAllAsync<InterestCategory>($"lists/{ApiConnection.Escape(listId)}/interest-categories", "categories", request);
}

internal sealed class InterestLogic(ApiConnection Connection) : IInterestLogic
{
	public Task<IEnumerable<Interest>> GetAllAsync(string listId, string interestCategoryId, QueryableBaseRequest? request = null) =>
		Connection.GetAllAsync<Interest>($"lists/{ApiConnection.Escape(listId)}/interest-categories/{ApiConnection.Escape(interestCategoryId)}/interests", "interests", request);
}

internal sealed class NoteLogic(ApiConnection Connection) : INoteLogic
{
	public Task<IEnumerable<Note>> GetAllAsync(string listId, string emailAddressOrHash, QueryableBaseRequest? request = null) =>
		Connection.GetAllAsync<Note>($"lists/{ApiConnection.Escape(listId)}/members/{Hash(emailAddressOrHash)}/notes", "notes", request);

	/// <summary>
	/// The subscriber hash: the MD5 of the lower-case email address; a value without '@' is taken
	/// as the hash already.
	/// </summary>
	private static string Hash(string EmailAddressOrHash) => EmailAddressOrHash.Contains('@')
		? Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(EmailAddressOrHash.ToLowerInvariant())))
		: EmailAddressOrHash;
}
