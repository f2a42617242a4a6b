/*
 * Agent options that add an optional Delay and a UrlInvoker to the inherited settings.
 */
using System.Net.Http;

namespace UniversalMigrator.Agents;

public partial record Authorization_Browser
    : AuthorizationAgentOptions
{
    public TimeSpan? Delay { get; init; }
    public UrlInvoker? UrlInvoker { get; init; }

    /// <summary>
    /// Each added property is copied by hand; a new property must be copied here too, or copies
    /// made with with-expressions lose it.
    /// </summary>
    protected Authorization_Browser(Authorization_Browser original) : base(original) {
        this.Delay = original.Delay;
        this.UrlInvoker = original.UrlInvoker;
    }
    public Authorization_Browser() : base() { }
}
