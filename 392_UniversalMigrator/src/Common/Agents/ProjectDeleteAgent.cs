/*
 * Deletes the project database as an agent run, yielding a started status event first and a
 * succeeded event once the deletion completes.
 */
using Framework.Core;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.Agents;

internal class ProjectDeleteAgent : InjectorAgent<Project_Delete, NoAgentArgs>
{
    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        yield return StatusEvents.ProcessStarted(AgentLogger, Framework.LogLevel.Information, "Deleting Project Database");

				// The context is disposed when the enumeration finishes or is abandoned.
				await using var dbContext = ContextFactory.Invoke();

        // If the database is already absent, EnsureDeletedAsync returns false instead of throwing,
        // and that result is ignored here.
        await dbContext.Database.EnsureDeletedAsync(Token);
        yield return StatusEvents.ProcessSucceeded(AgentLogger, Framework.LogLevel.Information, "Project Database Deleted");
    }
}
