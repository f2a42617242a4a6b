namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
///     Notification Event Subscribers
/// </summary>
public record NotificationEventSubscriber : JsonBase<long, NotificationEventSubscriber>
{
	/// <summary>
	/// Only the subscribing user's id is carried, not the full user record.
	/// </summary>
	public IdReferenceJson<long, UserJson> User { get; init; }
}
