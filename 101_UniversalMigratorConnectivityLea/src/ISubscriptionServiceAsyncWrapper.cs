/*
 * Adapts a synchronous subscription service to both the synchronous and the task-based interface,
 * forwarding every call to the wrapped instance.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ISubscriptionServiceAsyncWrapper : ISubscriptionService, ISubscriptionServiceAsync
{
	protected ISubscriptionService Service { get; }

	public ISubscriptionServiceAsyncWrapper(ISubscriptionService service)
	{
		Service = service;
	}

	/// <summary>
	/// The synchronous members forward unchanged, so results and exceptions come straight from the
	/// wrapped service.
	/// </summary>
	public RequestResult SubscribeCard(AccessToken token, Guid requestId, string cardId) => Service.SubscribeCard(token, requestId, cardId);
	public RequestResult SubscribeMatterNoDocs(AccessToken token, Guid requestId, string matterId) => Service.SubscribeMatterNoDocs(token, requestId, matterId);
	public RequestResult SubscribePerson(AccessToken token, Guid requestId, string personId) => Service.SubscribePerson(token, requestId, personId);

	/// <summary>
	/// These explicit implementations are reachable only through an ISubscriptionServiceAsync
	/// reference; each runs the blocking call on a thread-pool thread via Task.Run, so an exception
	/// from the service faults the returned task instead of being thrown here.
	/// </summary>
	Task<RequestResult> ISubscriptionServiceAsync.SubscribeCard(AccessToken token, Guid requestId, string cardId) => Task.Run(() => Service.SubscribeCard(token, requestId, cardId));
	Task<RequestResult> ISubscriptionServiceAsync.SubscribeMatterNoDocs(AccessToken token, Guid requestId, string matterId) => Task.Run(() => Service.SubscribeMatterNoDocs(token, requestId, matterId));
	Task<RequestResult> ISubscriptionServiceAsync.SubscribePerson(AccessToken token, Guid requestId, string personId) => Task.Run(() => Service.SubscribePerson(token, requestId, personId));
}
