/*
 * Finds a Microsoft 365 user for a user packet by email, or creates one through Graph when no
 * match exists. InjectItemAsync first queries the injected UserApiQuery for the first user whose
 * Mail equals the packet's email. Only if that yields nothing does it build a new User from the
 * packet's non-blank name, email, phone and fax fields and post it. A packet with a blank email is
 * neither searched for nor created, and the method returns null for it.
 */
using System.Linq.Expressions;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Inject.Graph.Agents.Including;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Inject.Graph.Agents.Clients;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Inject.Graph.Agents.Clients.Create;
using UniversalMigrator.Inject.Graph.Agents.Documents;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using UniversalMigrator.Globalization;
using UniversalMigrator.Resources;
using UniversalMigrator.Client;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using System.Runtime.CompilerServices;
using UniversalMigrator.Engine.Data;
using UniversalMigrator.Engine.Interactive;
using UniversalMigrator.Engine.Interactive.Inject;
using UniversalMigrator.Engine.Interactive.Inject.Agents;
using UniversalMigrator.Engine.Interactive.Scan.Agents;
using UniversalMigrator.Engine.Repositories;
using UniversalMigrator.Engine.Workloads;
using Microsoft.Graph;
using Microsoft.Graph.Sites;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Globalization;
using UniversalMigrator.Resources;
using UniversalMigrator.Client;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Engine.Data;
using UniversalMigrator.Engine.Interactive;
using UniversalMigrator.Engine.Interactive.Inject;
using UniversalMigrator.Engine.Interactive.Inject.Agents;
using UniversalMigrator.Engine.Interactive.Scan.Agents;
using UniversalMigrator.Engine.Repositories;
using UniversalMigrator.Engine.Workloads;
using System.Text.Json.Nodes;
using System.Text.Json;
using UniversalMigrator.Common.Json.Serializers;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Data;
using UniversalMigrator.Engine.Workloads.Inject;
using UniversalMigrator.Extensions;
using UniversalMigrator.Globalization;
using UniversalMigrator.Inject;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Common.Graph.Utilities;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Users;
namespace UniversalMigrator.Inject.Graph.Agents;

/// <summary>
/// Finds or creates Microsoft 365 users.
/// </summary>
internal class UserAgent : Agent<UserPacket, User, Include_User>
{
    /// <summary>
    /// Queried with a LINQ filter on each call rather than through a keyed lookup, so every search
    /// runs over whatever values this query yields.
    /// </summary>
    public required UserApiQuery Cache { protected get; init; }

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<User?> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        User? result = null;

        // Search strategy 1: Search by email
        if (result is null && Input.Final.Email.IsNotBlank())
        {
            // Takes the first match; if several users share the email, the one returned depends on
            // the order the query yields them in.
            result = await Cache.Where(x => x.Mail.AsText().Equals(Input.Final.Email)).FirstOrDefaultAsync();
        }

        // Create strategy: Create user via Graph API
        if (result is null && Input.Final.Email.IsNotBlank())
        {
            // Starts with no properties set, so only the values copied in below are sent in the
            // POST.
            var newUser = new User();

            // Pairs each source value with the setter for its User property so the loop can skip
            // blank values uniformly; for example, a packet with no fax leaves FaxNumber unset
            // rather than setting it to an empty string.
            var properties = new (string, Action<User, string>)[]
            {
                (Input.Final.FullName_Computed(), (User x, string y) => x.DisplayName = y),
                (Input.Final.FirstName, (User x, string y) => x.GivenName = y),
                (Input.Final.LastName, (User x, string y) => x.Surname = y),
                (Input.Final.Email, (User x, string y) => x.Mail = y),
                (Input.Final.Phone, (User x, string y) => x.MobilePhone = y),
                (Input.Final.Fax, (User x, string y) => x.FaxNumber = y),
            };

            foreach (var item in properties)
            {
                var text = item.Item1;
                var action = item.Item2;
                if (text.IsNotBlank())
                {
                    action(newUser, text);
                }
            }

            // The created user is returned from Graph but is not added to Cache here, so later
            // lookups depend on the query's own data.
            result = await AgentContext.ApiClient.Client.Users.PostAsync(newUser);
        }

        // Null when the email is blank or when the POST returns null.
        return result;
    }
}
