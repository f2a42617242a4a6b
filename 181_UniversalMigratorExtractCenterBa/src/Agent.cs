/*
 * Base for extractor agents that turn each queried item into output objects through an API client.
 * The sealed ConvertItemAsync packs the extractor's input context and the default client into an
 * AgentContext and passes it to the subclass's abstract overload. With no default client it
 * returns an empty stream. Static helpers build prefixed ids, test custom-field definitions, read
 * active flags and download document versions.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal abstract class Agent<TData, TOptions>
	: QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	/// <summary>
	/// Must be set at init, but DefaultClient may still be null; both ConvertItemAsync and
	/// GetViewUrl then produce no result.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected sealed override IAsyncEnumerable<object> ConvertItemAsync(
		TData Input, QueryExtractorInputContext InputContext)
	{
		// Starts as an empty sequence, so a missing default client returns an empty stream rather
		// than null, and the item yields nothing.
		IAsyncEnumerable<object> rv = AsyncEnumerable.Empty<object>();
		ApiClient? Client = ApiClients.DefaultClient;
		if (Client != null) {
			AgentContext Context = new()
				{
					ApiClient = Client,
					DbContext = InputContext.DbContext,
					From = InputContext.From,
					Logger = InputContext.Logger,
					Token = InputContext.Token
				};
			// Subclasses see only this overload; DbContext, From, Logger and Token are copied
			// unchanged from the extractor context.
			rv = ConvertItemAsync(Input, Context);
		}
		return rv;
	}

	protected static string Serialize<T>(T Content)
		=> ConfiguredJsonSerializers.Default.Serialize(Content);

	protected abstract IAsyncEnumerable<object> ConvertItemAsync(
		TData Input, AgentContext InputContext);

	/// <summary>
	/// Computed once per closed generic type from the property's own name, converted by the
	/// configured snake-case naming.
	/// </summary>
	public static string ContactCategory_Contact { get; }
		= ConfiguredJsonSerializers.Naming.ToSnakeCase(nameof (ContactCategory_Contact));

	public static string ContactCategory_PNC { get; }
		= ConfiguredJsonSerializers.Naming.ToSnakeCase(nameof (ContactCategory_PNC));

	/// <summary>
	/// A field counts as custom only when its id has no parent id and its data type is not
	/// ParentIds.
	/// </summary>
	protected static bool IsCustomField_Base(FieldDefinitionJson Input)
		=> !FieldDefinitionJson.HasParentId(Input.Id) && Input.DataType != FieldDefinitionDataType.ParentIds;

	/// <summary>
	/// The base test, minus the four Pnc data types for active, date, status and type.
	/// </summary>
	protected static bool IsCustomField_PotentialNewClient(FieldDefinitionJson Input)
		=> IsCustomField_Base(Input) && Input.DataType switch
			{
				FieldDefinitionDataType.PncActive => false,
				FieldDefinitionDataType.PncDate => false,
				FieldDefinitionDataType.PncStatus => false,
				FieldDefinitionDataType.PncType => false,
				_ => true
			};

	protected static bool IsCustomField_Contact(FieldDefinitionJson Input)
		=> IsCustomField_Base(Input) && Input.DataType switch
			{
				FieldDefinitionDataType.PncActive => false,
				FieldDefinitionDataType.PncDate => false,
				FieldDefinitionDataType.PncStatus => false,
				FieldDefinitionDataType.PncType => false,
				_ => true
			};

	protected static bool IsCustomField_Matter(FieldDefinitionJson Input)
		=> IsCustomField_Base(Input) && Input.DataType switch
			{
				FieldDefinitionDataType.PncActive => false,
				FieldDefinitionDataType.PncDate => false,
				FieldDefinitionDataType.PncStatus => false,
				FieldDefinitionDataType.PncType => false,
				_ => true
			};

	protected static bool GetActive(ObjectInstanceJson Input, FieldDefinitionJson Field)
	{
		bool rv = false;
		string? Source = Input.TryGetString(Field);
		// Only a non-blank value whose text equals "y" gives true; a missing, blank or other value
		// gives false.
		if (Source != null && Source.IsNotBlank() && Source.AsText().Equals("y")) rv = true;
		return rv;
	}

	protected string GetViewUrl(ObjectInstanceJson Input)
	{
		string rv = string.Empty;
		ApiClient? Client = ApiClients.DefaultClient;
		// Input may be null, in which case a null id is passed to GetViewUri.
		if (Client != null) rv = Client.GetViewUri(Input?.Id);
		return rv;
	}

	protected static string GetMatterId(string Id) => Id ?? string.Empty;

	/// <summary>
	/// Unlike matter and contact ids, which pass through with null turned into empty, these ids are
	/// prefixed with the PNC category name.
	/// </summary>
	protected static string GetPotentialNewClientId(string Id)
		=> Frame.PrefixId(ContactCategory_PNC, Id);

	protected static string GetContactId(string Id) => Id ?? string.Empty;
	protected static string GetInvoiceId(string Id) => Frame.PrefixId("invoice", Id);

	protected static string GetCustomObjectDefinitionId(long? Id)
		=> Frame.PrefixId("custom-object-definition", Id);

	/// <summary>
	/// Items run at most at the concurrency set for web requests.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
		=> AgentConcurrency.WebRequests;

	/// <summary>
	/// A document version whose content is downloaded to the comparer's path, unless a file of the
	/// same size and dates is there already. A failed download is kept as an error of the version,
	/// which is still made.
	/// </summary>
	protected static async IAsyncEnumerable<object> ConvertVersionAsync(Frame<DocumentFileVersionPacket> Version, DocumentFileComparer Content, Func<Task<TemporaryFile?>> Download)
	{
		// A failed download comes back as Error instead of throwing, so the version below is still
		// created.
		var Error = await Content.AcquireAsync(Download).DefaultAwait();
		// Error frames, if any, are yielded first, tied to the version's id and the document file
		// version table.
		foreach (var Item in Frame.FromExceptions(Error, Version.Original.Id, MigrationDbContextTables.DocumentFileVersionPacket))
			yield return Item;

		// Set before Create, so the created frame points at the comparer's path even when the
		// download failed.
		Version.Original.Content.FromPath = Content.FullPath;
		yield return Version.Create().WithStatus(Error);
	}
}

/// <summary>
/// The input context plus the API client chosen in ConvertItemAsync.
/// </summary>
internal record AgentContext : QueryExtractorInputContext
{
	public required ApiClient ApiClient { get; init; }
}
