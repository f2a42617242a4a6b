/*
 * Provides a shared base for concurrent injector agents that send packets through the default API
 * client. The sealed InjectItemAsync wraps that client in an AgentContext and passes it to the
 * abstract overload. Helper methods resolve custom field and document category values from
 * previously stored results. The result overrides derive a reference code and a view URL from
 * whichever JSON type the injection returned. The action plan only includes frames that pass the
 * insert/update filter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Inject.NetDocuments.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

#nullable enable

namespace UniversalMigrator.Inject.NetDocuments;

internal abstract class Agent<TPacket, TJson, TOptions>
	: ConcurrentInjectorAgent9<TPacket, TJson, TOptions,
		NoAgentArgs>
	where TPacket : Packet, new()
	where TJson : class
	where TOptions : class
{
	protected sealed override async Task<TJson> InjectItemAsync(
		Frame<TPacket> Input,
		ConcurrentInjectorAgent9Context Context)
	{
		// Stays null when no default client is configured, so the caller receives null even though
		// TJson is declared non-nullable.
		TJson OutputResult = null!;

		if (ApiClients.DefaultClient is { } Client)
		{
			AgentContext AgentContext = new AgentContext
			{
				ApiClient = Client,
			};

			OutputResult = await InjectItemAsync(Input, Context, AgentContext);
		}

		return OutputResult;
	}

	protected abstract Task<TJson> InjectItemAsync(Frame<TPacket> Input,
		ConcurrentInjectorAgent9Context Context, AgentContext AgentContext);

	// ---

	protected int ConcurrentGroups(int Threads)
	{
		// A thread count outside 1..500 falls back to the base maximum. For example, 0 or 600 give
		// the base value, while 32 gives 32.
		int Result = base.Maximum_Concurrent_Groups();

		if (Threads is >= 1 and <= 500)
		{
			Result = Threads;
		}

		return Result;
	}

	protected (long Id, string Value)
		GetProfileAttributeValue(Frame<CustomFieldValuePacket> Input,
			Map_Id_To_Result<CustomFieldDefinitionPacket, long>
				CustomFieldDefinitionResults,
			Map_Id_To_CustomFieldDefinitionFieldType
				CustomFieldDefinitionFieldTypes,
			Map_Id_To_Result<CustomFieldPresetPacket, string>
				PicklistOptionResults)
	{
		string Value = Input.Final.Value;

		// Looks up the stored result for the field's definition by definition id, and throws if it
		// is missing.
		long Id = StorageAccess.GetOrThrow(Input,
			CustomFieldDefinitionResults,
			x => x.Final.CustomFieldDefinition.Id,
			x => x.Final.CustomFieldDefinition.Id);

		// When the definition's field type is the preset table, the raw value is replaced by the
		// stored result of the matching picklist option.
		if (CustomFieldDefinitionFieldTypes
			    .Id_To_Value
			    .GetOrThrow(Input.Final.CustomFieldDefinition.Id,
				    FrameExceptions.MissingCustomFieldDefinition) ==
		    MigrationDbContextTables.CustomFieldPresetPacket)
		{
			Value = StorageAccess.GetOrThrow(Input, PicklistOptionResults,
				x => x.Final.Value, x => x.Final.Value);
		}

		return (Id, Value);
	}

	// ---

	protected static string
		GetDocumentCategoryResultId(AttributeOptionJson AttributeOption,
			CabinetAttributeDefinitionJson Definition1)
	{
		// Uses int.MinValue as the marker for a missing definition. Entries with that id or a
		// blank key are dropped, so the dictionary can be empty.
		System.Collections.Immutable.ImmutableDictionary<long, string> Values =
			new
				List<(long Id, string DisplayName)>
				{
					(Definition1?.Id ?? int.MinValue,
						AttributeOption.Key ?? string.Empty),
				}
				.Where(x => x.Id > int.MinValue &&
				            x.DisplayName.IsNotBlank())
				.ToImmutableDictionary();

		DocumentCategoryResult Result = new DocumentCategoryResult
		{
			Values = Values,
		};

		string ResultAsString = Result.ToString();

		return ResultAsString;
	}

	protected static string
		GetDocumentCategoryResultId(AttributeOptionJson AttributeOption,
			CabinetAttributeDefinitionJson Definition1,
			CabinetAttributeDefinitionJson Definition2)
	{
		// Maps Definition2 to the option key and Definition1 to its parent. If both survive the
		// filter with the same id, ToImmutableDictionary throws on the duplicate key.
		System.Collections.Immutable.ImmutableDictionary<long, string> Values =
			new
				List<(long Id, string DisplayName)>
				{
					(Definition2?.Id ?? int.MinValue,
						AttributeOption.Key ?? string.Empty),
					(Definition1?.Id ?? int.MinValue,
						AttributeOption.Parent ?? string.Empty),
				}
				.Where(x => x.Id > int.MinValue &&
				            x.DisplayName.IsNotBlank())
				.ToImmutableDictionary();

		DocumentCategoryResult Result = new DocumentCategoryResult
		{
			Values = Values,
		};

		string ResultAsString = Result.ToString();

		return ResultAsString;
	}

	protected override string GetResultReferenceCode(object Result)
	{
		string? ReferenceCode = string.Empty;

		if (Result is NevBaseJson Referenceable)
		{
			ReferenceCode = Referenceable.DocId;
		}
		else if (Result is EntityResponseJson Document2)
		{
			ReferenceCode = Document2.StandardAttributes!.Id;
		}
		else if (Result is StandardAttributesJson Document3)
		{
			// For standard attributes, the reference code is a JSON object holding Id and
			// VersionLabel.
			var Output_NewDocGuid_OldDocGuid_OldRevGuid = new
			{
				Document3.Id,
				Document3.VersionLabel,
			};

			ReferenceCode = $"{SerializeToNode(Output_NewDocGuid_OldDocGuid_OldRevGuid)}";
		}
		else
		{
			ReferenceCode = base.GetResultReferenceCode(Result);
		}

		return ReferenceCode;
	}

	protected override string GetResultViewUrl(object Result)
	{
		string? ViewUrl = string.Empty;

		// Without a default client the URL stays empty, and even the base fallback is skipped.
		if (ApiClients.DefaultClient is { } Client)
		{
			if (Result is NevBaseJson Referenceable)
			{
				ViewUrl = Client.Document.GetViewUrl(Referenceable);
			}
			else if (Result is EntityResponseJson Document2)
			{
				ViewUrl =
					Client.Document.GetViewUrl(Document2.StandardAttributes!.Id);
			}
			else if (Result is StandardAttributesJson Document3)
			{
				ViewUrl = Client.Document.GetViewUrl(Document3);
			}
			else
			{
				ViewUrl = base.GetResultViewUrl(Result);
			}
		}

		return ViewUrl;
	}

	[return: NotNullIfNotNull(nameof(Input))]
	protected override JsonNode? SerializeToNode<TInput>(TInput? Input)
		where TInput : default
	{
		// Uses the shared configured serializer, which also produces the standard-attributes
		// reference code above.
		return ConfiguredJsonSerializers.Default.SerializeToNode(Input);
	}

	// ---

	public required Data_Insert Data_Insert { protected get; init; }
	public required Data_Update Data_Update { protected get; init; }

	protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(
		IQueryable<Frame<TPacket>> DbSet)
	{
		// Limits the action plan to the frames that WhereCanUpsert admits under the insert and
		// update settings.
		return DbSet.WhereCanUpsert(Data_Insert, Data_Update);
	}

	// ---

	public required ScopeResolverAgentResults Scope { get; init; }
	public required ApiClientInfoResults ApiClients { protected get; init; }
}
