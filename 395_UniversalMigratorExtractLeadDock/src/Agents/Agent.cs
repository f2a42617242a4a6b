using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents
{
	/// <summary>
	/// Base for this service's extractors: supplies the id builders and hands each item to a
	/// subclass with the default client and user.
	/// </summary>
	internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
	{
		public required Common.LeadDocket.Agents.ApiClientInfoResults ApiClients { protected get; init; }

		/// <summary>
		/// Returns an empty string when there is no default client.
		/// </summary>
		protected string GetViewUrl(object? Input)
		{
			string output = "";
			if (ApiClients.DefaultClient is ApiClient defaultClient)
			{
				output = defaultClient.GetViewUrl(Input);
			}
			return output;
		}

		/// <summary>
		/// A missing option counts as disabled.
		/// </summary>
		protected static bool IsEnabled(IFlagOption? Option) => Option.IsEnabled();

		/// <summary>
		/// The description of a matter whose lead names no case type.
		/// </summary>
		protected const string DESCRIPTION_NONE = "";

		protected static string GetContactId(long? Id)
		{
			return Frame.PrefixId("Contact", Id);
		}

		protected static string GetExpenseId(long? Id)
		{
			return Frame.PrefixId("Expense", Id);
		}

		protected static string GetSettlementId(long? Id)
		{
			return Frame.PrefixId("Settlement", Id);
		}

		protected static string GetReferralSourceId(long? Id)
		{
			return Frame.PrefixId("ReferralSource", Id);
		}

		protected static string GetLeadFormDefinitionId(long? Id)
		{
			return Frame.PrefixId("LeadFormDefinition", Id);
		}

		/// <summary>
		/// Both ids are required, since a field definition is only unique within its form; if
		/// either is null the result is an empty string rather than a prefixed id.
		/// </summary>
		protected static string GetLeadFormFieldDefinitionId(long? LeadFormDefinitionId, long? Id)
		{
			string output = "";
			if (LeadFormDefinitionId != null && Id != null)
			{
				output = Frame.PrefixId("LeadFormFieldDefinition", $"{LeadFormDefinitionId}", $"{Id}");
			}
			return output;
		}

		/// <summary>
		/// Returns an empty string when either id is null, because the field-definition id is then
		/// empty and no preset id is built.
		/// </summary>
		protected static string GetLeadFormFieldPresetId(long? LeadFormDefinitionId, long? LeadFormFieldDefinitionId, string? Value)
		{
			string output = "";
			string? leadFormFieldDefinitionId = GetLeadFormFieldDefinitionId(LeadFormDefinitionId, LeadFormFieldDefinitionId);
			if (leadFormFieldDefinitionId != null && leadFormFieldDefinitionId.IsNotBlank())
			{
				output = Frame.PrefixId(leadFormFieldDefinitionId, Value);
			}
			return output;
		}

		protected static string GetMatterStage1Id(long? Id)
		{
			return Frame.PrefixId("MatterStage1", Id);
		}

		protected static string GetMatterStage2Id(long? Id)
		{
			return Frame.PrefixId("MatterStage2", Id);
		}

		protected static string GetLeadId(long? Id)
		{
			return Frame.PrefixId("Lead", Id);
		}

		protected static string GetFileId(long? Id)
		{
			return Frame.PrefixId("File", Id);
		}

		/// <summary>
		/// User ids carry no prefix, so they must stay consistent with ids produced by the email
		/// and full-name lookups below.
		/// </summary>
		protected static string GetUserId(long? Id)
		{
			return $"{Id}";
		}

		protected static string GetMessageId(long? Id)
		{
			return Frame.PrefixId("Letter", Id);
		}

		protected static string GetTaskEntryId(long? Id)
		{
			return Frame.PrefixId("Task", Id);
		}

		/// <summary>
		/// Falls back to the email itself when no user matches, so an unmatched sender still keeps
		/// a readable, non-empty reference; a null email gives an empty string.
		/// </summary>
		protected static string GetUserId_ByEmail(string? Email, UserApiLookup_ByEmail Users_ByEmail)
		{
			string output = Email ?? "";
			if (Email.IsNotBlank())
			{
				UserJson? user_ByEmail = Users_ByEmail.ByIds.TryGetValue(Email).FirstOrDefault();
				if (user_ByEmail != null)
				{
					output = GetUserId(user_ByEmail.Id);
				}
			}
			return output;
		}

		/// <summary>
		/// Falls back to the name itself when no user matches, and a null name gives an empty
		/// string.
		/// </summary>
		protected static string GetUserId_ByFullName(string? FullName, UserApiLookup_ByFullName Users_ByFullName)
		{
			string output = FullName ?? "";
			if (FullName.IsNotBlank())
			{
				UserJson? user_ByFullName = Users_ByFullName.ByIds.TryGetValue(FullName).FirstOrDefault();
				if (user_ByFullName != null)
				{
					output = GetUserId(user_ByFullName.Id);
				}
			}
			return output;
		}

		/// <summary>
		/// Office and practice-area ids are also unprefixed; a null id becomes an empty string.
		/// </summary>
		protected static string GetOfficeId(long? Id)
		{
			return $"{Id}";
		}

		protected static string GetPracticeAreaId(long? Id)
		{
			return $"{Id}";
		}

		protected static string GetContactCustomFieldDefinitionId(long? Id)
		{
			return Frame.PrefixId(MigrationDbContextTables.ContactPacket, Id);
		}

		protected static string GetMatterCustomFieldDefinitionId(long? Id)
		{
			return Frame.PrefixId(MigrationDbContextTables.MatterPacket, Id);
		}

		protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Name)
		{
			return Frame.PrefixId(ParentType, Name);
		}

		/// <summary>
		/// A preset id nests under its definition id, so presets with the same key under different
		/// definitions stay distinct.
		/// </summary>
		protected static string GetStaticCustomFieldPresetId(string ParentType, string Name, string Key)
		{
			return Frame.PrefixId(GetStaticCustomFieldDefinitionId(ParentType, Name), Key);
		}

		protected static string GetGenderId(string Value)
		{
			return GetStaticCustomFieldPresetId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, Value);
		}

		/// <summary>
		/// Marketing and lead sources are stored as presets of fixed matter custom fields, keyed by
		/// the source id as text.
		/// </summary>
		protected static string GetMarketingSourceId(long? Id)
		{
			return GetStaticCustomFieldPresetId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Marketing_Source, $"{Id}");
		}

		protected static string GetLeadSourceId(long? Id)
		{
			return GetStaticCustomFieldPresetId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Lead_Source, $"{Id}");
		}

		protected static string GetTagId(string? Value)
		{
			return Value ?? "";
		}

		/// <summary>
		/// Yields nothing at all when either the default client or the default user is missing, so
		/// every item is skipped silently instead of failing.
		/// </summary>
		protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
		{
			IAsyncEnumerable<object> output = AsyncEnumerable.Empty<object>();
			if (ApiClients.DefaultClient is ApiClient defaultClient && ApiClients.DefaultUser is UserJson defaultUser)
			{
				AgentContext agentContext = new() { ApiClient = defaultClient, User = defaultUser, Cache = DownloadCache };
				output = ConvertOutputAsync(ConvertItemAsync(Input, InputContext, agentContext).Concat(ConvertItemMoreAsync(Input, InputContext, agentContext)));
			}
			return output;
		}

		protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext);

		/// <summary>
		/// What an agent makes of an item besides <see cref="ConvertItemAsync(TData, QueryExtractorInputContext, AgentContext)"/>,
		/// after it; nothing by default.
		/// </summary>
		protected virtual IAsyncEnumerable<object> ConvertItemMoreAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
			=> AsyncEnumerable.Empty<object>();

		/// <summary>
		/// What leaves the agent for one thing that it yields: the thing itself by default; an agent
		/// whose own records stand for store packets gives their frames.
		/// </summary>
		protected virtual IEnumerable<object> ConvertOutput(object Item) => [Item];

		/// <summary>
		/// An item's frames, each id of a kind once: an item that names one record twice (a contact in
		/// two lists, a user by name and by e-mail) writes it once, as it first came.
		/// </summary>
		private async IAsyncEnumerable<object> ConvertOutputAsync(IAsyncEnumerable<object> Items)
		{
			var Written = new HashSet<(Type, string)>();
			await foreach (var Item in Items.DefaultAwait())
			{
				foreach (var Output in ConvertOutput(Item))
					if (Output is not Frame Frame || Written.Add((Frame.GetType(), Frame.Id)))
						yield return Output;
			}
		}

		/// <summary>
		/// The files that this agent has downloaded, by the address they came from: shared by the items.
		/// </summary>
		private System.Collections.Concurrent.ConcurrentDictionary<string, string> DownloadCache { get; } = new();
	}

	internal record AgentContext : DisplayRecord
	{
		public required ApiClient ApiClient { get; init; }

		public required UserJson User { get; init; }

		/// <summary>
		/// The files already downloaded in this run, by the address they came from, with their path.
		/// </summary>
		public System.Collections.Concurrent.ConcurrentDictionary<string, string> Cache { get; init; } = new();
	}
}
