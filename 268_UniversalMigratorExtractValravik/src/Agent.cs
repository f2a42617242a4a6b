/*
 * Base for the extraction agents: it caps concurrent items at the web-request limit and gives
 * subclasses helpers to serialize content with the default configured JSON serializer, normalize
 * ids and split text into markup and plain forms.
 */
using HtmlAgilityPack;
using System;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Valravik.Objects;
using UniversalMigrator.Extract.Valravik.Agents.Queries;

using Stores = UniversalMigrator.Connectivity.Valravik.ConfiguredJsonSerializers;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	protected static string Serialize<T>(T Content) => Stores.Default.Serialize(Content);

	public required ApiClientInfoResults ApiClients { protected get; init; }


	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;


	private static string EmptyGuid { get; } = Guid.Empty.ToString();
	/// <summary>
	/// Returns the coalesced input, but an input equal to the empty Guid string is swapped for a
	/// newly generated Guid, so each such call yields a different id.
	/// </summary>
	protected static string SafeId(string Input)
	{
		string Output = Input.Coalesce();

		if (Input == EmptyGuid)
		{
			Output = Guid.NewGuid().ToString();
		}

		return Output;
	}
	/// <summary>
	/// When IsPlainText is true both parts are the coalesced input; otherwise the input is treated
	/// as HTML and the plain part comes from HtmlAgilityPack's text conversion.
	/// </summary>
	protected static (string MarkupText, string PlainText) GetText(string Input, bool IsPlainText)
	{
		Input = Input.Coalesce();
		(string MarkupText, string PlainText) Output = (Input, Input);

		if (IsPlainText == false)
		{
			string PlainText = HtmlAgilityPack.Convert.FromHtmlToTxt(Input);
			Output = (Input, PlainText);
		}

		return Output;
	}

}
