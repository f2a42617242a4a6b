/*
 * Binds each list endpoint class here to its JSON list type and a route fragment from the Json
 * endpoint constants, so the shared JsonEndpoint code does all fetching. Only the user endpoint
 * adds behaviour of its own.
 */
using System.Collections.Immutable;

using static Weltalor.Endpoints.Json;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class MatterCustomFieldDefinitionEndpoint(ApiClient ApiClient)
	: JsonEndpoint<CustomFieldDefinitionListJson>(ApiClient, Matter.CustomFieldDefinition)
{}

public class MatterEndpoint(ApiClient ApiClient)
	: JsonEndpoint<MatterListJson>(ApiClient, Matter.Family)
{}

/// <summary>
/// The matter id is appended straight onto the participating-contacts fragment with no separator,
/// so each matter gets its own route.
/// </summary>
public class MatterParticipantEndpoint(ApiClient ApiClient, string MatterId)
	: JsonEndpoint<MatterParticipatingContactListJson>(ApiClient, Matter.ParticipatingContacts.Family + MatterId)
{}

public class PaymentEndpoint(ApiClient ApiClient)
	: JsonEndpoint<PaymentListJson>(ApiClient, Payments.Family)
{}

public class PersonCustomFieldDefinitionEndpoint(ApiClient ApiClient)
	: JsonEndpoint<CustomFieldDefinitionListJson>(ApiClient, Person.CustomFieldDefinition)
{}

public class PersonEndpoint(ApiClient ApiClient)
	: JsonEndpoint<PersonListJson>(ApiClient, Person.Family)
{}

public class TimeActivityEndpoint(ApiClient ApiClient)
	: JsonEndpoint<TimeActivityListJson>(ApiClient, TimeActivity.Family)
{}

public class UserEndpoint(ApiClient ApiClient) : JsonEndpoint<UserListJson>(ApiClient, User.Family) {
	/// <summary>
	/// Uses the inherited ListAsync, which makes one request with the default page size of 99999.
	/// It returns the first user whose email text equals the client's User value, or default when
	/// none matches.
	/// </summary>
	public async Task<UserListJson> GetCurrentUserAsync() =>
		await ListAsync()
			.Where(x => x.Email.AsText().Equals(ApiClient.User))
			.FirstOrDefaultAsync()
			.DefaultAwait();
}
