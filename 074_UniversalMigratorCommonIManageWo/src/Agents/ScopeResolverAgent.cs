/*
 * Resolves the configured scope to one library that every authenticated tenant can see. For each
 * API client result with a client, it fetches the current user and lists that user's customer
 * libraries. Only libraries whose Id appears in every client's list are kept, ordered by
 * uppercased Id. The scope is matched case-insensitively against those Ids, and a blank scope is
 * accepted when exactly one shared library exists.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
namespace UniversalMigrator.Common.IManageWork.Agents;

public record ScopeResolverAgentResults : DisplayRecord
{
    public LibraryJson? Value { get; init; }

    public ImmutableArray<LibraryJson> All { get; init; } = ImmutableArray<LibraryJson>.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Add(Value);
}
public class ScopeResolverAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : AgentBase<Include_Always, NoAgentArgs>
{
    public required Authorization_Scope<string> Scope { protected get; init; }

    protected IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults { get; } = ApiClientResults;

    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        var CabinetsByApiClient = new Dictionary<ApiClient, ImmutableArray<LibraryJson>>();
        var ScopeString = Scope.Value.TrimSafe().ToUpperInvariant();
        var ScopeVariants = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase) { ScopeString };

        foreach (var (Index, ApiClientResult) in ApiClientResults.WithIndexes())
        {
            var ApiClient = ApiClientResult.Client;
            if (ApiClient != null)
            {
                var User = await ApiClient.User.GetCurrentUserAsync(Token).DefaultAwait();
                var Cabinets = ImmutableArray<LibraryJson>.Empty;
                if (User != null)
                {
                    Cabinets = await ApiClient.Library.ListAsync(User.Customer_Id, Token).DefaultAwait();
                }
                // A client whose current user comes back null still gets an entry with an empty
                // list, so the intersection below ends up empty.
                CabinetsByApiClient[ApiClient] = Cabinets;
            }
        }

        // Keeps libraries present in every client's list. For example, if client A lists {X, Y}
        // and client B lists {Y}, only Y survives. Ids are deduplicated before the check.
        var Libraries = CabinetsByApiClient.Values
            .SelectMany(x => x).DistinctBy(x => x.Id)
            .ToImmutableArray()
            .Select(x => new { X = x, ValidForAll = !CabinetsByApiClient.Values.Select(y => new { Y = y, HasX = y.Any(z => z.Id == x.Id) }).Any(x => x.HasX == false) })
            .Where(x => x.ValidForAll)
            .OrderBy(x => x.X.Id?.ToUpperInvariant())
            .Select(x => x.X)
            .ToImmutableArray();

        // Matching uses the case-insensitive set, so a scope of "abc" still selects a library
        // whose Id is "ABC".
        var Library = Libraries.Where(x => ScopeVariants.Contains(x.Id)).FirstOrDefault();

        // A blank scope falls back to the only shared library, but only when exactly one exists;
        // with two or more, nothing is chosen.
        if (Library == null && ScopeString.IsBlank() && Libraries.Length == 1)
        {
            Library = Libraries.FirstOrDefault();
        }

        if (Library == null)
        {
            if (ScopeString.IsBlank())
            {
                AgentLogger.Error("Library could not be identified from the input 'scope_id'. No library is a member of all tenants");
            }
            else
            {
                AgentLogger.Error("Library could not be identified from '{Scope}'. The library is not a member of all tenants", ScopeString);
            }
            AgentLogger.Information("The available libraries are");
            foreach (var x in Libraries)
            {
                AgentLogger.Information("{Id}: {Type}, {Region}", x.Id, x.Type, x.Region);
                AgentLogger.Information("");
            }
        }

        if (Library != null)
        {
            AgentLogger.Information("Using the scope_id '{Id}: {Type}, {Region}' as the authorization scope", Library.Id, Library.Type, Library.Region);
        }

        // A single result is always yielded, with Value null when no library was resolved.
        yield return new ScopeResolverAgentResults
        {
            Value = Library,
            All = Libraries,
        };
    }

}
