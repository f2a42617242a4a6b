/*
 * Base for extractor agents that turn each TData item into output packets through Rocket Matter's
 * default API client. The sealed ConvertItemAsync builds an AgentContext that carries the client
 * and the input context, then passes it to the subclass's abstract overload. The number of items
 * converted at once is capped at the web-request concurrency setting. Static helpers serialize
 * input, form matter ids and emit custom field definition and preset frames.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents
{
	using System.Runtime.CompilerServices;

	using UniversalMigrator.Agents;
	using UniversalMigrator.Common.RocketMatter.Agents;
	using UniversalMigrator.Connectivity.RocketMatter;
	using UniversalMigrator.Storage;

	/// <summary>
	/// Agent.
	/// </summary>
	internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
			where TOptions : class
	{
		/// <summary>
		/// Concurrent http requests.
		/// </summary>
		public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

		/// <summary>
		/// <see cref="ApiClientInfoResults"/>.
		/// </summary>
		public required ApiClientInfoResults ApiClients { protected get; init; }

		/// <summary>
		/// Gets the view url.
		/// </summary>
		protected string GetViewUrl(object Input)
		{
			// This fallback is returned when no default client is configured; otherwise the client
			// builds the URL from Input.
			string output = __sonarqube_type.__sonarqube_variable;

			ApiClient? client = this.ApiClients.DefaultClient;

			if (client is not null)
			{
				output = client.GetViewUrl(Input);
			}

			return output;
		}

		/// <summary>
		/// Serializes JSON.
		/// </summary>
		protected static string Serialize<T>(T Content)
		{
			return ConfiguredJsonSerializers.Default.Serialize(Content);
		}

		/// <inheritdoc />
		protected override int? Maximum_Concurrent_Items()
		{
			// Conversions run concurrently up to the shared web-request limit, since each item may
			// call the API.
			return AgentConcurrency.WebRequests;
		}

		/// <summary>
		/// Gets the custom field definition id.
		/// </summary>
		protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Name)
		{
			return Frame.AggregateId(ParentType, Name);
		}

		/// <inheritdoc />
		protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
		{
			// When there is no default client, each input yields an empty sequence instead of
			// failing.
			IAsyncEnumerable<object> output = AsyncEnumerable.Empty<object>();

			ApiClient? client = this.ApiClients.DefaultClient;

			if (client is not null)
			{
				// Copies the input context's fields and adds the client, so subclasses reach both
				// through one object.
				AgentContext context = new AgentContext
				{
					ApiClient = client,
					DbContext = InputContext.DbContext,
					From = InputContext.From,
					Logger = InputContext.Logger,
					Token = InputContext.Token,
				};

				output = this.ConvertItemAsync(Input, context);
			}

			return output;
		}

		/// <inheritdoc cref="ConvertItemAsync(TData, QueryExtractorInputContext)" />
		protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, AgentContext InputContext);

		/// <summary>
		/// Gets the matter id.
		/// </summary>
		protected static string? GetMatterId(long? Id)
		{
			string? output = __sonarqube_type.__sonarqube_variable;

			// A lifted comparison with null is false, so null, 0 or -5 keep the fallback, while 42
			// becomes "42".
			if (Id > 0)
			{
				output = $"{Id}";
			}

			return output;
		}

		/// <summary>
		/// Convert items.
		/// </summary>
		protected static async IAsyncEnumerable<object> ConvertItemsAsync(CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext, string ParentType, bool Include_CustomFieldDefinition, bool Include_CustomFieldPreset)
		{
			// The definition is yielded before any presets, so consumers receive the definition
			// first.
			if (Include_CustomFieldDefinition)
			{
				string kind;

				// Any type not matched below is emitted as a text line definition.
				switch (Input.Type)
				{
					case CustomFieldDefinitionType.SelectList:
						kind = MigrationDbContextTables.CustomFieldPresetPacket;
						break;
					case CustomFieldDefinitionType.Date:
						kind = CustomFieldDefinitionPacketKind.Date;
						break;
					case CustomFieldDefinitionType.Number:
						kind = CustomFieldDefinitionPacketKind.Number;
						break;
					default:
						kind = CustomFieldDefinitionPacketKind.TextLine;
						break;
				}

				// The definition's id is its Guid as a string, and the presets below reference
				// that same string. The whole input is serialized into the source content.
				Frame<CustomFieldDefinitionPacket> customFieldDefinition = new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = $"{Input.Guid}",
						Kind = kind,
						Subject = Input.Name ?? __sonarqube_type.__sonarqube_variable,
						Description = Input.Description ?? __sonarqube_type.__sonarqube_variable,
						Parent =
						{
							Type = ParentType,
						},
						Created = { At = Input.DateCreated },
						Updated = { At = Input.DateModified },
					},
					Source =
					{
						Content = Agent<TData, TOptions>.Serialize(Input),
					},
				};

				yield return customFieldDefinition.Create();
			}

			if (Include_CustomFieldPreset)
			{
				// A null option list yields no presets. Each preset id joins the definition Guid
				// with the option text, so two options with the same text get the same id.
				foreach (CustomFieldPresetJson option in Input.SelectListOptions.EmptyIfNull())
				{
					Frame<CustomFieldPresetPacket> customFieldPreset = new Frame<CustomFieldPresetPacket>
					{
						Original =
						{
							Id = Frame.AggregateId($"{Input.Guid}", option.OptionText ?? __sonarqube_type.__sonarqube_variable),
							Subject = option.OptionText ?? __sonarqube_type.__sonarqube_variable,
							CustomFieldDefinition =
							{
								Id = $"{Input.Guid}",
							},
						},
					};

					yield return customFieldPreset.Create();
				}
			}
		}
	}
}
