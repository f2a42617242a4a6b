/*
 * Shared shape for contact records: optional lists of addresses, websites, phones, emails and
 * messengers, plus user, firm, calling-user and modifier ids and notes. Each subclass supplies its
 * own key through GetId.
 */
using System.Collections.Immutable;
using System.Text.Json;


namespace UniversalMigrator.Connectivity.ZolaSuite;

public abstract record ContactBaseJson : JsonRecord, IHasId<long>
{
	public required UserActiveType ActiveStatusId { get; init; } = UserActiveType.Active;

	public ImmutableArray<ContactAddressJson>? AddressList { get; init; }

	public ImmutableArray<ContactWebsiteJson>? WebsiteList { get; init; }

	public ImmutableArray<ContactPhoneJson>? PhoneList { get; init; }

	public ImmutableArray<ContactEmailJson>? EmailList { get; init; }

	public ImmutableArray<ContactInstantMessengerJson>? ImList { get; init; }

	public long? UserId { get; init; }

	public long? FirmId { get; init; }

	public long? CallingUserId { get; init; }

	public long? ModifiedUser { get; init; }

	public string? Notes { get; init; }

	/// <summary>
	/// Implemented explicitly, so Id is reachable only through IHasId&lt;long&gt;. It forwards to
	/// the subclass's GetId, so a company contact reports its CompanyId.
	/// </summary>
	long IHasId<long>.Id => GetId();

	protected abstract long GetId();
}
