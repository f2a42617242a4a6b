/*
 * Options record that adds no settings of its own: its constructor turns Enabled on, so every new
 * instance starts enabled unless a caller changes it afterwards.
 */
using Framework;
using Framework.Data.Extensions;
using Framework.Exceptions.Persistence;
using Framework.Storage.EntityFrameworkCore.Providers;
using Framework.Storage.Initializers;
using Microsoft.EntityFrameworkCore;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks.Dataflow;
using UniversalMigrator.Clients;
using UniversalMigrator.Clients.IntersolP3W;
using UniversalMigrator.Clients.IntersolP3W.Request;
using UniversalMigrator.Clients.IntersolP3W.Response;
using UniversalMigrator.Dtos;
using UniversalMigrator.Mapped_Records;
using UniversalMigrator.Produced_Records;
using UniversalMigrator.Secrets;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Contexts;
using UniversalMigrator.Storage.Models;
using ThisAssemblyNamespace = UniversalMigrator.Assembly;

namespace UniversalMigrator.Agents;

public record GetValidApiClientsAgentOptions : AgentOptionsBase
{
    public GetValidApiClientsAgentOptions() : base()
    {
        // This runs after the base constructor finishes, so it replaces whatever value
        // AgentOptionsBase gave Enabled during its own construction.
        Enabled = true;
    }
}
