using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Extract.CenterBase.Agents;

/// <summary>
/// Pulls the raw `communication` records from the source application,
/// driven by the resolved communication definition and its field set.
/// </summary>
internal partial class CommunicationAgent : DefinitionAgentBase<Include_Any> {
    /// <summary>
    /// These include settings are required and init-only, so every one must be supplied when the
    /// agent is created. Only this agent and its subclasses can read them.
    /// </summary>
    required public Include_DocumentFile						Include_DocumentFile						{ protected get; init; }
    required public Include_DocumentFileVersion					Include_DocumentFileVersion					{ protected get; init; }
    required public Include_DocumentContent_CachePath			Include_DocumentContent_CachePath			{ protected get; init; }
    required public Include_Communication                       Include_Communication                       { protected get; init; }
    required public Include_CommunicationRelatedContact          Include_CommunicationRelatedContact         { protected get; init; }
    required public Include_CommunicationRelatedMatter           Include_CommunicationRelatedMatter          { protected get; init; }
    required public Include_CommunicationRelatedDocumentFile     Include_CommunicationRelatedDocumentFile    { protected get; init; }
    required public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    /// <summary>
    /// The resolved definition supplies both the definition value and the field set that drive
    /// extraction.
    /// </summary>
    required public ResolvedCommunicationDefinitionCache         Definition                                  { protected get; init; }

    /// <summary>
    /// Each item counts against the shared web-request limit, so no more items run at once than
    /// AgentConcurrency.WebRequests allows.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    // Splits an entry of the form `Key[Value]` into the text before the
    // trailing brackets (`Key`) and the text inside them (`Value`).
    [GeneratedRegex(@"^(?<Key>.*)\w*\[(?<Value>.*)\]$", RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase | RegexOptions.Compiled)]
    private static partial Regex Pattern_Email { get; }

    /// <summary>
    /// The token is passed through, so cancelling it stops the extraction stream.
    /// </summary>
    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token) =>
        ExtractItemsAsync(Definition.Value, Definition.Fields, null, null, Token);
}
