/*
 * Resolves a matter packet to one existing SharePoint site taken from the SiteApiCache, without
 * creating anything. InjectItemAsync runs two exact-match searches in turn. It first compares site
 * Name with the reference code, then site DisplayName with the subject. A search that finds any
 * sites replaces the current candidate list. A counter tracks the searches that ran and matched
 * something. The method returns a site only when that counter is above zero and the final
 * candidate list holds exactly one site; otherwise it throws InvalidOperationException.
 */
using System.Linq.Expressions;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Inject.Graph.Agents.Documents.Folders;
using UniversalMigrator.Inject.Graph.Agents.Including;
using UniversalMigrator.Inject.Graph.Agents.Matters;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Inject.Graph.Agents.Clients;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Inject.Graph.Agents.Documents;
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
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.Kiota.Abstractions;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Common.Graph.Utilities;
using System.Collections.Immutable;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Sites;
using Microsoft.Graph.Sites.Item.Drives;
using Microsoft.Graph.Sites.Item.Drives.Item.Bundles;
using Microsoft.Graph.Users;
using UniversalMigrator.Inject.Graph;
using UniversalMigrator.Inject.Graph.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Inject.Graph.Agents.IDR.Clients;
using UniversalMigrator.Inject.Graph.Agents.IDR.Communications;
using UniversalMigrator.Inject.Graph.Agents.IDR.Communications.Calls;
using UniversalMigrator.Inject.Graph.Endpoints;
using UniversalMigrator.Data.Models;
using Microsoft.EntityFrameworkCore.Migrations;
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
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Common.Graph.Utilities;
using System.Linq.Expressions;
using Microsoft.Graph.Models;
using Microsoft.Graph;
using Microsoft.Graph.Users;
namespace UniversalMigrator.Inject.Graph.Agents;

/// <summary>
/// Finds SharePoint sites for matters.
/// </summary>
internal class MatterAgent : Agent<MatterPacket, Site, Include_Matter>
{
    /// <summary>
    /// Injected cache whose Values are read separately for the initial candidate list and for each
    /// search.
    /// </summary>
    public required SiteApiCache Sites { protected get; init; }

    protected override async Task<Site?> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        Site? result = null;
        // Counts the searches that ran and matched at least one site: it is incremented when a
        // search starts and decremented again if that search finds nothing.
        var searches = 0;
        // Starts as every cached site, but this full list never decides the result by itself,
        // because the single-candidate check is reached only after a search has matched and
        // replaced it.
        var candidates = Sites.Values.ToImmutableArray();

        // Search strategy 1: Search by ReferenceCode
        if (result is null && Input.Final.ReferenceCode.IsNotBlank())
        {
            searches++;
            Context.Logger.Information("Searching for site with ReferenceCode: " + Input.Final.ReferenceCode);
            var sitesByRefCode = Sites.Values.Where(x => x.Name.AsText().Equals(Input.Final.ReferenceCode)).ToImmutableArray();
            if (sitesByRefCode.Length == 0)
            {
                Context.Logger.Warning("No sites found by ReferenceCode");
                searches--;
            }
            // A non-empty match replaces the candidates, so a later Subject match can still
            // override this set.
            if (sitesByRefCode.Any())
            {
                // Prefer this result set
                candidates = sitesByRefCode;
            }
            if (sitesByRefCode.Length > 1)
            {
                Context.Logger.Information("Found multiple sites by ReferenceCode");
            }
        }

        // Search strategy 2: Search by Subject
        if (result is null && Input.Final.Subject.IsNotBlank())
        {
            searches++;
            Context.Logger.Information("Searching for site with Subject: " + Input.Final.Subject);
            var sitesBySubject = Sites.Values.Where(x => x.DisplayName.AsText().Equals(Input.Final.Subject)).ToImmutableArray();
            if (sitesBySubject.Length == 0)
            {
                Context.Logger.Warning("No sites found by Subject");
                searches--;
            }
            if (sitesBySubject.Any())
            {
                // Subject runs last, so its matches win over the ReferenceCode matches whenever
                // both searches find sites.
                candidates = sitesBySubject;
            }
            if (sitesBySubject.Length > 1)
            {
                Context.Logger.Information("Found multiple sites by Subject");
            }
        }

        // Example: ReferenceCode matches two sites and Subject matches one, so searches is 2 and
        // candidates holds the single Subject site, which is returned; if Subject matched three
        // sites instead, candidates would hold three and the method would throw.
        if (searches > 0)
        {
            if (candidates.Length == 1)
            {
                result = candidates.FirstOrDefault();
            }
            else
            {
                // Covers both several surviving candidates and any case where the final set is not
                // exactly one site.
                throw new InvalidOperationException("Could not identify a single site for the matter");
            }
        }
        else
        {
            // Reached when both fields are blank, or when neither search matched any site.
            throw new InvalidOperationException("No site found for the matter");
        }

        return result;
    }
}
