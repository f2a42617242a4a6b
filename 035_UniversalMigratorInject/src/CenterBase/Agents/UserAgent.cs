/*
 * Finds or creates a user in the target system and returns its object instance id. It first
 * searches the user instances for a match on email or login; only when none matches does it add
 * the user through the users API, then searches again to obtain the id. If both searches fail it
 * throws the packet's missing-user error. Concurrency is set to AgentConcurrency.None.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Inject.CenterBase.Agents;

internal class UserAgent : Agent<UserPacket, string, Include_User>
{
	public required UserDefinitionApiCache Model { protected get; init; }
	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;
	protected override async Task<string?> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		string? ret = null;
		if (ApiClients.BestOrAny(Input) is ApiClient ApiClient && Model.ObjectDefinition_TypeId is long TypeId)
		{
			
			ObjectInstanceJson? tret = null;
			tret ??= await FindUserAsync(ApiClient, TypeId, Input.Final.Email, Input.Final.UserName);
			if (tret is null)
			{
				var Request = new UserAddRequest
				{
					Email = Input.Final.Email,
					UserName = Input.Final.Email,
					FullName = Input.Final.FullName,
					FirstName = Input.Final.FirstName,
					MiddleName = Input.Final.MiddleName,
					LastName = Input.Final.LastName,
					Initials = Input.Final.ReferenceCode,
					Phone = Input.Final.Phone,
					Suffix = Input.Final.Suffix,
				};
				// Active status is sent only for packets whose status isn't Default; otherwise the
				// request leaves it unset.
				if (Input.Final.Status != PacketStatus.Default)
				{
					Request = Request with { ActiveStatus = Input.Final.IsActive() };
				}
				await ApiClient.Users.AddAsync(Request);
				// The add call's result isn't used; the id comes from repeating the search after
				// the add.
				tret ??= await FindUserAsync(ApiClient, TypeId, Input.Final.Email, Input.Final.UserName);
			}
			ret ??= tret?.Id;
			if (ret.IsBlank()) throw Input.Final.MissingUser(Input.Final.Email);
		}
		return ret;
	}
	//
	private async Task<ObjectInstanceJson?> FindUserAsync(ApiClient ApiClient, long TypeId, string Email, string? Login)
	{
		ObjectInstanceJson? ret = null;
		var Query = await ApiClient.ObjectInstances.GetQueryAsync(TypeId, Model.Fields);
		var List = await Query.ToListAsync();
		foreach (var (Field, Value) in new[]
		{
			(Model.Field_Name, Email),
			(Model.Field_WorkEmail, Email),
			(Model.Field_Name, Login),
		})
		{
			if (Field is not null && Value.IsNotBlank())
			{
				var fret = List.Select(x => new { x, V = x.TryGetString(Field) }).Where(x => x.V.AsText().Equals(Value)).Select(x => x.x).ToList();
				// Takes the first instance matching this pair; later pairs are not tried once one
				// is found.
				ret ??= fret.FirstOrDefault();
			}
			if (ret is not null) break;
		}
		return ret;
	}
}
