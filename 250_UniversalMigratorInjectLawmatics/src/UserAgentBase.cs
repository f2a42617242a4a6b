/*
 * Finds the existing Lawmatics user that matches a user packet's email. The email is validated,
 * then every user is fetched and matched by exact email; a missing match throws. When the packet
 * has not been processed yet, the matched user is deleted, and the found user is returned. Groups
 * run without concurrency.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal class UserAgentBase : Agent<UserPacket, Include_User, JsonBase>
{
	protected override Int32 Maximum_Concurrent_Groups() => AgentConcurrency.None;

	public required UserApiCache Users { protected get; init; }


	protected override async Task<JsonBase> InjectItemAsync(
		Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext
	)
	{
		this.StorageAccess.AssertIfBlank(Input, Input.Final.Email, i => i.Final.Email);

		var EmailAddresses = Input.Final.Email.Parse().AsEmailAddresses().GetValue();

		var EmailAddress = EmailAddresses.FirstOrDefault();

		// The first parsed address must equal the raw email text exactly; no parsed address, or
		// any difference, is reported as invalid.
		if(EmailAddress?.Address != Input.Final.Email)
		{
			this.StorageAccess.AssertInvalidValue(Input, x => x.Final.Email, i => i.Final.Email);
		}


		UserJson? UserJson = null;

		Boolean OriginalExists = false;

		// A packet that already has a result Id returns null without calling the API.
		if(!Input.Result.Id.IsBlank()) return UserJson;

		var AllUserJsonAttributes =
			await AgentContext.ApiClient.User.GetQuery()
				.ToListAsync()
				.DefaultAwait();

		Context.Logger.Information($"Retrieving users with email: '{Input.Final.Email}'");

		// The first user whose email equals the packet email wins.
		UserJson = AllUserJsonAttributes.Where(x => (x.Attributes?.Email).AsText().Equals(Input.Final.Email))
			.FirstOrDefault();

		if(UserJson == null)
		{
			throw new InvalidOperationException($"No users exist in Lawmatics with Email: '{Input.Final.Email}'");
		}

		OriginalExists = true;


		if
		(
			OriginalExists == true &&
			UserJson != null &&
			Input.Final.Status == PacketStatus.NotProcessed
		)
		{
			Context.Logger.Information("Deleting existing user");

			// A failed delete is logged and swallowed, so the found user is still returned.
			try
			{
				await AgentContext.ApiClient.User.DeleteAsync(UserJson.Id).DefaultAwait();
			}
			catch(Exception Exception)
			{
				Exception.Ignore();

				Context.Logger.Error(Exception);
			}
		}


		return UserJson;
	}
}
