/*
 * Resolves user packets to users already present in the cached user list instead of creating them,
 * and throws when no user matches the email. The agent is off whenever the bot-clicker path is
 * usable, and it needs a default API client.
 */
using Clio.Common;
using Microsoft.Extensions.Configuration;
using System.Net.Mail;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Inject.Clio.Agents;
internal class UserAgent : Agent<UserPacket, UserJson, Include_User>
{
	public required UserApiCache Cache
	{
		[UsedImplicitly] protected get;
		[UsedImplicitly] init;
	}

	protected override bool IsEnabled() => base.IsEnabled() && !CanUseBotClicker();

	protected override async Task<UserJson> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		UserJson? ret = null;

		if (ApiClients.DefaultClient is not null)
		{
			// When the frame already has a result id, no lookup happens and ret is returned as
			// null.
			if (Input.Result.Id.IsBlank())
			{
				// The email match ignores case, and sorting Enabled descending puts true first. If
				// two users share an email and only one is enabled, the enabled one is returned.
				ret ??= Cache.Values.Where(x => string.Equals(x.Email, Input.Final.Email, StringComparison.OrdinalIgnoreCase)).OrderByDescending(x => x.Enabled).FirstOrDefault();
				if (ret is null)
				{
					throw FrameExceptions.CannotResolveEmailToUser(Input.Final.Email);
				}
			}
		}
		else
		{
			throw new NoValidApiClientException();
		}

		return ret;
	}

}
