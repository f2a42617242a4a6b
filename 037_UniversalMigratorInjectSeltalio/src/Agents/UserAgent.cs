/*
 * Resolves each source user to a user in the target system. It first loads every user from the
 * query and looks for an existing match. If none matches, it upserts a new active user. That user
 * gets default profile, e-mail encoding, language, locale and time zone values from the picklist
 * and profile caches. Null is returned when no API client is available.
 */
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using DomainConnectorJson = UniversalMigrator.Connectivity.Seltalio.Json.UserJson;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class UserAgent
	: Agent<
		UserPacket,
		DomainConnectorJson,
		UniversalMigrator.Agents.Include_User>
{
	public required UserApiQuery Users
	{
		protected get;
		init;
	}

	public required ProfileApiCache Profiles
	{
		protected get;
		init;
	}

	public required UserLocalePicklistCache Locales
	{
		protected get;
		init;
	}

	public required UserLanguageLocalePicklistCache Languages
	{
		protected get;
		init;
	}

	public required UserEmailEncodingPicklistCache EmailEncodings
	{
		protected get;
		init;
	}

	public required UserTimeZonePicklistCache TimeZones
	{
		protected get;
		init;
	}

	protected override async Task<DomainConnectorJson> InjectItemAsync(Frame<UserPacket> Input, UniversalMigrator.Agents.ConcurrentInjectorAgent9Context Context)
	{
		DomainConnectorJson ret = null;
		var ApiClient = ApiClients.BestOrAny(Input);
		if (ApiClient != null)
		{
			// The full user list is fetched for every item, and both lookups below then run in
			// memory.
			var AllUsers = await Users.ToListAsync();

			// Lookup order is e-mail first (ignoring case), then user name (exact, case-sensitive);
			// the first match wins and no new user is created.
			if (ret == null)
			{
				var Name1 = Input.Final.Email;
				if (Name1.IsNotBlank())
					ret = AllUsers
						.Where(x => string.Equals(x.Email, Name1, StringComparison.OrdinalIgnoreCase))
						.FirstOrDefault();
			}
			if (ret == null)
			{
				var Name1 = Input.Final.UserName;
				if (Name1.IsNotBlank())
					ret = AllUsers
						.Where(x => x.UserName.AsText().Equals(Name1))
						.FirstOrDefault();
			}
			if (ret == null)
			{
				var Alias = Input.Final.ReferenceCode_Computed(Input.Id);
				var UserName = new[]
				{
					Input.Final.UserName,
					Input.Final.Email
				}.WhereIsNotBlank().Coalesce();
				var Command = new UserCommandBase
				{
					ProfileId = Profiles.Item_Seltalio_Attorney?.Id,
					EmailEncodingKey = EmailEncodings.Item_UTF8?.Value,
					LanguageLocaleKey = Languages.Item_En_Us?.Value,
					LocaleSidKey = Locales.Item_En_Us?.Value,
					TimeZoneSidKey = TimeZones.Item_GMT?.Value,
					IsActive = true,
					Alias = Alias,
					FirstName = Input.Final.FirstName,
					LastName = Input.Final.LastName,
					UserName = UserName,
					Email = Input.Final.Email,
					Phone = Input.Final.Phone,
					Fax = Input.Final.Fax,
					EmployeeNumber = Input.Final.ReferenceCode
				};

				// The upsert is keyed by the frame's existing result id.
				ret = await ApiClient.User.UpsertDynamicAsync(Input.Result.Id, Command);
			}
		}
		return ret;
	}
}
