/*
 * Handles one user frame without awaiting anything: it throws when the email is blank, passes the
 * computed full name to Require, then returns Accept's result.
 */
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class UserAgent : Agent<UserPacket, Include_User>
{
	protected override Task<string> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		// This check comes first, so a user without an email throws before Require or Accept runs.
		if (Input.Final.Email.IsBlank())
			throw FrameExceptions.CannotResolveEmailToUser(Input.Final.Email, "This user does not have any email addresses");

		Require(Input, Input.Final.FullName_Computed(), Item => Item.Final.FullName);

		// Task.FromResult wraps the result because the method awaits nothing.
		return Task.FromResult(Accept(Input));
	}
}
