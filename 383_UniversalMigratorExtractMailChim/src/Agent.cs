using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MailChimp.Agents;

/// <summary>
/// Base for this extractor's query agents: the ids they give the records, and the source record as
/// JSON. The service's tags are its static segments, so a tag and a segment with one number get
/// one id.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	protected static string GetListId(string? Id) => Frame.PrefixId("list", Id!);

	/// <summary>
	/// A subscriber's id is the hash of its email address, which notes name as their EmailId.
	/// </summary>
	protected static string GetMemberId(string? Id) => Frame.PrefixId("member", Id!);

	protected static string GetListSegmentId(long? Id) => Frame.PrefixId("tag", Id);

	protected static string GetTagId(long? Id) => Frame.PrefixId("tag", Id);

	protected static string GetNoteId(long? Id) => Frame.PrefixId("note", Id);
}
