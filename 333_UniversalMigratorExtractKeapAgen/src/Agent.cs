/*
 * Base for the Keap extraction agents, which must each be given the API client results when
 * created. It offers static helpers that serialize content and turn Keap numeric ids into prefixed
 * string keys.
 */
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Keap.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected static String Serialize<T>(T Content) => AgentHelpers.Serialize(Content);

    protected static String GetContactId(Int64? Id) => Frame.PrefixId("C", Id);

    protected static String GetCompanyId(Int64? Id) => Frame.PrefixId("Comp", Id);

    /// <summary>
    /// These overloads read Id with a null-conditional, so a null JSON object gives the same result
    /// as a null id. Contacts get the "C" prefix and companies get "Comp".
    /// </summary>
    protected static String GetContactId(ContactJson? Input) => GetContactId(Input?.Id);

    protected Agent()
    {
    }

    protected static String GetCompanyId(CompanyJson? Input) => GetCompanyId(Input?.Id);
}
