/*
 * Base for extraction agents that stream every TData held by an injected legacy database and build
 * prefixed identifiers for the entities they extract. Each static helper passes its own fixed
 * prefix to Frame.PrefixId, so identifiers built for different entity kinds use different
 * prefixes.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.EvlaVel.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

abstract partial class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Must be set when the agent is created, and only derived agents can read it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    /// <summary>
    /// The explicit cast throws InvalidCastException if LegacyDb is not a PolymorphicDatabaseBase.
    /// The token is passed through, so listing can be cancelled.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => ((PolymorphicDatabaseBase)LegacyDb).ListAsync<TData>(Token);

    public static string ClientContactId(string Id) => Frame.PrefixId("EvlaVel_ClientContact_", Id);
    /// <summary>
    /// The id and contact id are first combined by Frame.AggregateId and then prefixed. For
    /// example, ("A1", 7) becomes AggregateId("A1", "7") before the prefix is added.
    /// </summary>
    public static string ClientEmployeeContactId((string Id, long ContactId) Input) => Frame.PrefixId("EvlaVel_ClientEmployeeContact_", Frame.AggregateId(Input.Id, $"{Input.ContactId}"));
    protected static string MatterParticipatingContactId(string Id) => Frame.PrefixId("EvlaVel_ParticipatingContact_", Id);
    /// <summary>
    /// A null Id interpolates to an empty string, so a null still produces a prefixed id rather
    /// than an exception.
    /// </summary>
    protected static string MatterParticipatingChildContactId(long? Id) => Frame.PrefixId("EvlaVel_MatterParticipatingChildContact_", $"{Id}");
    protected static string DiaryId(long? Id) => Frame.PrefixId("EvlaVel_Diary_", $"{Id}");
}
