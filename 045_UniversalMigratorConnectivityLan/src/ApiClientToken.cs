/*
 * An authentication token that ApiClient awaits on each authenticated request; this base version
 * leaves the request unchanged, and derived records override it.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LandeDex;

public abstract record ApiClientToken : DisplayRecord
{
    public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
    {

    }
}
