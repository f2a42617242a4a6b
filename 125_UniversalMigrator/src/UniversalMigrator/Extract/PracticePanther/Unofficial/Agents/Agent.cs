/*
 * Abstract generic base for the extract agents. It gives subclasses the injected ApiClients, which
 * they can read but only set at construction, and a Serialize shortcut that forwards to
 * AgentHelpers. PersonOrCompanyId maps an account id to the id that should represent it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <summary>
/// Base class for carrying the common dependencies of our agents.
/// </summary>
internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{

    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected static string Serialize<T>(T Content)
    {
        return AgentHelpers.Serialize<T>(Content);
    }
    protected static string PersonOrCompanyId(AccountListApiCache Companies, string AccountId)
    {
        // A null AccountId becomes an empty string; an id not found in the cache is returned
        // unchanged. An account with a blank Name is a person and is replaced by its primary
        // contact's Guid, e.g. "A1" becomes "P7", or by an empty string when it has no primary
        // contact.
        string Result = AccountId ?? string.Empty;
        if (Companies.ById.TryGetValue(Result, out AccountListJson? Account) && Account.IsPerson())
        {
            Result = Account.PrimaryContact?.Guid ?? string.Empty;
        }
        return Result;
    }
}
