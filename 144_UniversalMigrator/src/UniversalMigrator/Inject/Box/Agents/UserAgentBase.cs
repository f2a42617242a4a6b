/*
 * Finds or creates a Box user for each user packet. Existing users are matched in Cache first by
 * login, then by notification email, each against the packet's Email. Only when both lookups miss
 * is a new user created.
 */
#nullable enable
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Inject.Box.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Storage;

internal abstract class UserAgentBase : Agent<
	UserPacket,
	UserFull,
	Include_User>
{
	public required UserApiQuery Cache { protected get; init; }

	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

	protected override async Task<UserFull?> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		UserFull? ret = null;
		if (ret is null && Input.Final.Email.IsNotBlank())
		{
			if (ret is null)
			{
				ret = await Cache.Where(x => x.Login.AsText().Equals(Input.Final.Email)).FirstOrDefaultAsync();
			}
			if (ret is null)
			{
				ret = await Cache.Where(x => (x.NotificationEmail?.Email).AsText().Equals(Input.Final.Email)).FirstOrDefaultAsync();
			}
		}
		// A blank Email means no lookup and no creation, so null is returned. The name is the
		// first non-blank of the computed full name and the packet Id: with a blank full name and
		// Id "u42", the name is "u42".
		if (ret is null && Input.Final.Email.IsNotBlank())
		{
			var name = new[] { Input.Final.FullName_Computed(), Input.Id }.WhereIsNotBlank().Coalesce();
			ret = await AgentContext.ApiClient.BoxClient.Users.CreateUserAsync(
				new CreateUserRequestBody(name)
				{
					Login = Input.Final.Email,
					JobTitle = Input.Final.Title,
					Phone = Input.Final.Phone,
				});
			try
			{
				// Only users created here are set inactive, while matched users are left
				// unchanged. A failure in this update is ignored, so the created user is still
				// returned.
				if (Input.Final.Status == PacketStatus.Archived)
				{
					await AgentContext.ApiClient.BoxClient.Users.UpdateUserByIdAsync(
						ret.Id,
						new UpdateUserByIdRequestBody()
						{
							Status = UpdateUserByIdRequestBodyStatusField.Inactive,
						});
				}
			}
			catch (Exception ex)
			{
				ex.Ignore();
			}
		}
		return ret;
	}
}
