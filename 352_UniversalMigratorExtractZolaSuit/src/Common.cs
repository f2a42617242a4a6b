/*
 * Turns items read from the source API into migration packet records for the concrete agents built
 * on this base. ConvertItemAsync wraps the input context in an AgentContext that also carries the
 * default API client, then hands off to the subclass's overload. If there is no default client, it
 * yields nothing. Static helpers turn source ids and field types into target id strings, look up
 * invoice ids in an activity-to-invoice cache and build folder paths from a folder cache. Fee,
 * expense and time activities become frames whose Source content is the serialized input.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents
{
	internal abstract partial class Agent<TData, TOptions>
		: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
	{
		public required ApiClientInfoResults ApiClients { protected get; init; }

		/// <summary>
		/// When ApiClients.DefaultClient is null, the item produces an empty sequence and the
		/// abstract overload is never called. Otherwise the overload always receives a context with
		/// a non-null client.
		/// </summary>
		protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
		{
			IAsyncEnumerable<object> x = AsyncEnumerable.Empty<object>();
			ApiClient? ApiClient = ApiClients.DefaultClient;
			if (ApiClient is not null)
			{
				AgentContext C =
					new()
					{
						ApiClient = ApiClient,
						DbContext = InputContext.DbContext,
						From = InputContext.From,
						Logger = InputContext.Logger,
						Token = InputContext.Token,
					};
				x = ConvertItemAsync(Input, C);
			}
			return x;
		}

		/// <summary>
		/// Subclasses do the real conversion here, using the client and the copied database
		/// context, source, logger and token.
		/// </summary>
		protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, AgentContext InputContext);

		/// <summary>
		/// The number of items converted at once is capped by the shared web-request concurrency
		/// setting.
		/// </summary>
		protected override int? Maximum_Concurrent_Items()
		{
			return AgentConcurrency.WebRequests;
		}

		/// <summary>
		/// Returns an empty string when there is no default client; otherwise the client builds the
		/// URL.
		/// </summary>
		protected string GetViewUrl(object? Input)
		{
			string x = string.Empty;
			ApiClient? ApiClient = ApiClients.DefaultClient;
			if (ApiClient is not null)
			{
				x = ApiClient.GetViewUrl(Input);
			}
			return x;
		}

		/// <summary>
		/// Holds the text of int.MinValue. A billed activity with no cached invoice gets this id,
		/// which keeps it apart from the empty id that unbilled activities carry.
		/// </summary>
		protected static string ErrorInvoiceId { get; } = $"{int.MinValue}";

		protected static string GetCustomFieldDefinitionId(string ParentType, string? Cid)
		{
			return Frame.AggregateId(ParentType, Cid);
		}

		/// <summary>
		/// Null becomes empty, and so does the firm's own id, so the firm is never referenced as a
		/// contact.
		/// </summary>
		protected static string GetContactId(string? Id)
		{
			string x = Id ?? string.Empty;
			if (x is FirmId.Firm)
			{
				x = string.Empty;
			}
			return x;
		}

		/// <summary>
		/// A null long interpolates to an empty string, so null yields empty; 42 yields "42".
		/// </summary>
		protected static string GetContactId(long? Id)
		{
			return GetContactId($"{Id}");
		}

		/// <summary>
		/// Both 0 and null yield empty, so a zero matter id never becomes a reference; 15 yields
		/// "15".
		/// </summary>
		protected static string GetMatterId(long? Id)
		{
			string x = string.Empty;
			if (Id is not (0L or null))
			{
				x = $"{Id}";
			}
			return x;
		}

		protected static string GetContactId(ContactSummaryJson? Input)
		{
			return GetContactId(Input?.Id);
		}

		/// <summary>
		/// Companies use CompanyId and persons use PersonId. Null or any other subtype yields
		/// empty.
		/// </summary>
		protected static string GetContactId(ContactBaseJson? Input)
		{
			string x = Input switch
			{
				ContactCompanyJson i => GetContactId(i.CompanyId),
				ContactPersonJson i => GetContactId(i.PersonId),
				_ => string.Empty,
			};
			return x;
		}

		/// <summary>
		/// The matter id is part of the prefixed id, so the same form in two matters gets two
		/// distinct ids. A null MatterId interpolates to empty.
		/// </summary>
		protected static string GetCustomFormId(string? Input, long? MatterId)
		{
			return Frame.PrefixId(MigrationDbContextTables.FormPacket, Input, $"{MatterId}");
		}

		protected static string GetCustomFormTemplateId(string? Input)
		{
			return Frame.PrefixId(MigrationDbContextTables.FormTemplatePacket, Input);
		}

		/// <summary>
		/// Null input gives an empty list. Definitions that share a Cid are grouped, expanded
		/// through WithIndexes and flattened back, so equal Cids end up adjacent. Groups keep the
		/// order in which each Cid first appears, and ToList materializes the result once.
		/// </summary>
		protected static IEnumerable<IndexedItem<CustomFieldDefinitionJson>> GetCustomControlList(IEnumerable<CustomFieldDefinitionJson>? Input)
		{
			return
				Input
				.EmptyIfNull()
				.GroupBy(x => x.Cid)
				.SelectMany(x => x.WithIndexes())
				.ToList();
		}

		protected static string GetReferralSourceId(long? Id)
		{
			return Frame.PrefixId(MigrationDbContextTables.ContactReferralPacket, Id);
		}

		/// <summary>
		/// Only exactly 1 counts as active; 0, 2 or -1 all give Inactive.
		/// </summary>
		protected static PacketStatus IsActive(long Value)
		{
			return Value is 1 ? PacketStatus.Default : PacketStatus.Inactive;
		}

		/// <summary>
		/// Most types map to a packet kind, but SingleSelect, Contact and User map to table names
		/// instead. LongText and MultiLineText both become TextArea, and any unlisted value falls
		/// back to TextLine.
		/// </summary>
		protected static string GetFieldType(CustomFieldDefinitionFieldType Value)
		{
			string x =
				Value switch
				{
					CustomFieldDefinitionFieldType.ShortText => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionFieldType.LongText => CustomFieldDefinitionPacketKind.TextArea,
					CustomFieldDefinitionFieldType.MultiSelect => CustomFieldDefinitionPacketKind.CheckBoxList,
					CustomFieldDefinitionFieldType.SingleSelect => MigrationDbContextTables.CustomFieldPresetPacket,
					CustomFieldDefinitionFieldType.Date => CustomFieldDefinitionPacketKind.Date,
					CustomFieldDefinitionFieldType.DateTime => CustomFieldDefinitionPacketKind.DateTime,
					CustomFieldDefinitionFieldType.Time => CustomFieldDefinitionPacketKind.Time,
					CustomFieldDefinitionFieldType.Quantity => CustomFieldDefinitionPacketKind.Integer,
					CustomFieldDefinitionFieldType.Url => CustomFieldDefinitionPacketKind.WebAddress,
					CustomFieldDefinitionFieldType.Contact => MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionFieldType.Email => CustomFieldDefinitionPacketKind.EmailAddress,
					CustomFieldDefinitionFieldType.Currency => CustomFieldDefinitionPacketKind.Money,
					CustomFieldDefinitionFieldType.MultiLineText => CustomFieldDefinitionPacketKind.TextArea,
					CustomFieldDefinitionFieldType.User => MigrationDbContextTables.UserPacket,
					_ => CustomFieldDefinitionPacketKind.TextLine,
				};
			return x;
		}

		/// <summary>
		/// Looks the folder up by id in the cache and builds the path through the overload below.
		/// </summary>
		protected static string FolderPath(DocumentFolderApiCache Cache, long? FolderId)
		{
			return FolderPath(Cache, Cache.ById.TryGetValue(FolderId));
		}

		protected static string FolderPath(DocumentFolderApiCache Cache, DocumentFolderJson? Folder)
		{
			// C holds the folder ids already visited, so a cycle in parent links ends the walk
			// instead of looping. Each ancestor is added to the front of A, so the names run from
			// root to leaf. For example, folder 3 under 2 under 1 joins the names of 1, 2, 3. The
			// walk also stops at the first parent missing from the cache.
			HashSet<long> C = [];
			LinkedList<DocumentFolderJson?> A = [];
			for (DocumentFolderJson? x = Folder; x is not null && C.Add(x.FolderId); x = Cache.ById.TryGetValue(x.ParentId))
			{
				A.AddFirst(x);
			}
			return FolderNames.JoinFolderName(A.Select(x => x?.FolderName));
		}

		/// <summary>
		/// Uses the connector's configured serializer, so stored source content follows its JSON
		/// settings.
		/// </summary>
		protected static string Serialize<T>(T Content)
		{
			return UniversalMigrator.Connectivity.ZolaSuite.ConfiguredJsonSerializers.Default.Serialize(Content);
		}

		protected static object ConvertActivity(TimeActivityJson Input, QueryExtractorInputContext InputContext, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = GetInvoiceId(Input, ActivityToInvoice);
			return ConvertActivity(Input, InputContext, InvoiceId);
		}

		/// <summary>
		/// Unbilled expenses get an empty id. Billed ones are looked up by the expense's own Id,
		/// and ErrorInvoiceId is used when the lookup gives a blank id.
		/// </summary>
		protected static string GetInvoiceId(ExpenseActivityJson Input, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = string.Empty;
			if (Input.IsBilled())
			{
				InvoiceId = $"{ActivityToInvoice.ById.TryGetValue(Input.Id)?.Id}";
				if (InvoiceId.IsBlank())
				{
					InvoiceId = ErrorInvoiceId;
				}
			}
			return InvoiceId;
		}

		/// <summary>
		/// Billing status comes from the expense, but the cache is keyed by the check's Id.
		/// </summary>
		protected static string GetInvoiceId(ExpenseActivityJson Input, CheckJsonItem Check, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = string.Empty;
			if (Input.IsBilled())
			{
				InvoiceId = $"{ActivityToInvoice.ById.TryGetValue(Check.Id)?.Id}";
				if (InvoiceId.IsBlank())
				{
					InvoiceId = ErrorInvoiceId;
				}
			}
			return InvoiceId;
		}

		/// <summary>
		/// Time entries are looked up by TimeId, with the same empty and error rules.
		/// </summary>
		protected static string GetInvoiceId(TimeActivityJson Input, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = string.Empty;
			if (Input.IsBilled())
			{
				InvoiceId = $"{ActivityToInvoice.ById.TryGetValue(Input.TimeId)?.Id}";
				if (InvoiceId.IsBlank())
				{
					InvoiceId = ErrorInvoiceId;
				}
			}
			return InvoiceId;
		}

		/// <summary>
		/// Fee entries are looked up by FlatFeeEntryId, with the same empty and error rules.
		/// </summary>
		protected static string GetInvoiceId(FeeActivityJson Input, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = string.Empty;
			if (Input.IsBilled())
			{
				InvoiceId = $"{ActivityToInvoice.ById.TryGetValue(Input.FlatFeeEntryId)?.Id}";
				if (InvoiceId.IsBlank())
				{
					InvoiceId = ErrorInvoiceId;
				}
			}
			return InvoiceId;
		}

		protected static object ConvertActivity(ExpenseActivityJson Input, QueryExtractorInputContext InputContext, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = GetInvoiceId(Input, ActivityToInvoice);
			return ConvertActivity(Input, InputContext, InvoiceId);
		}

		protected static object ConvertActivity(FeeActivityJson Input, QueryExtractorInputContext InputContext, ActivityToInvoiceApiCache ActivityToInvoice)
		{
			string InvoiceId = GetInvoiceId(Input, ActivityToInvoice);
			return ConvertActivity(Input, InputContext, InvoiceId);
		}

		/// <summary>
		/// The id comes from FlatFeeEntryId and the parent is the matter. Total is overridden with
		/// the source total rather than derived from rate and quantity. A null InvoiceId is stored
		/// as empty.
		/// </summary>
		protected static object ConvertActivity(FeeActivityJson Input, QueryExtractorInputContext InputContext, string? InvoiceId = null)
		{
			string ActivityId = $"{Input.FlatFeeEntryId}";
			Frame<FeeActivityPacket> Record =
				new()
				{
					Original =
					{
						Id = ActivityId,
						Description = Input.Description ?? string.Empty,
						Date = Input.CreatedOn,
						Unit =
						{
							Kind = Input.ServiceName ?? string.Empty,
							Rate = Input.Rate,
							Count = Input.Quantity,
						},
						Total = { Override = Input.Total },
						Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
						ArInvoice = { Id = InvoiceId ?? string.Empty },
						User = { Id = $"{Input.UserId}" },
					},
					Source = { Content = Serialize(Input) },
				};
			return Record.Create();
		}

		protected static object ConvertActivity(ExpenseActivityJson Input, QueryExtractorInputContext InputContext, string? InvoiceId = null)
		{
			string ActivityId = $"{Input.Id}";
			// CostType is upper-cased before matching, so casing doesn't matter. Null or an
			// unmatched type becomes an ordinary expense.
			ExpenseActivityPacketKind Kind =
				Input.CostType?.ToUpperInvariant() switch
				{
					ExpenseActivityCostType.UserMarkup => ExpenseActivityPacketKind.UserMarkup,
					ExpenseActivityCostType.MiscellaneousFee => ExpenseActivityPacketKind.MiscellaneousFee,
					_ => ExpenseActivityPacketKind.ExpenseActivity,
				};
			// The expense is billable only when Billable's text equals the shared true string.
			bool IsBillable = Input.Billable.AsText().Equals(CommonBooleanString.ValueTrue);
			// The amount is stored as one unit at the full amount, so rate times count equals the
			// overridden total.
			Frame<ExpenseActivityPacket> Record = new()
			{
				Original =
				{
					Id = ActivityId,
					Kind = Kind,
					Description = Input.Description ?? string.Empty,
					Date = Input.Date,
					IsBillable = IsBillable,
					Total = { Override = Input.Amount },
					Unit =
					{
						Kind = Input.CostType ?? string.Empty,
						Rate = Input.Amount,
						Count = decimal.One,
					},
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = InvoiceId ?? string.Empty },
					User = { Id = $"{Input.UserId}" },
				},
				Source = { Content = Serialize(Input) },
			};
			return Record.Create();
		}

		protected static object ConvertActivity(TimeActivityJson Input, QueryExtractorInputContext InputContext, string? InvoiceId = null)
		{
			string ActivityId = $"{Input.TimeId}";
			decimal Total = Input.TimeTotal;
			bool bIsBillable = true;
			// No-charge time is zeroed but stays billable. NCDS time is zeroed and marked
			// non-billable, so a 150 total with both flags set gives 0 and not billable.
			if (Input.TimeIsNoCharge)
			{
				Total = 0M;
			}
			if (Input.TimeIsNcds)
			{
				Total = 0M;
				bIsBillable = false;
			}
			// TimeDuration is read as hours, so 1.5 becomes one hour thirty minutes.
			Frame<TimeActivityPacket> Record =
				new()
				{
					Original =
					{
						Id = ActivityId,
						Description = Input.TimeDescription ?? string.Empty,
						Date = Input.TimeEntryDate,
						Duration = TimeSpan.FromHours(Input.TimeDuration),
						HourlyRate = Input.TimeRate,
						IsBillable = bIsBillable,
						Total = { Override = Total },
						Parent = PolymorphicIds.From($"{Input.TimeMatterId}", MigrationDbContextTables.MatterPacket),
						ArInvoice = { Id = InvoiceId ?? string.Empty },
						User = { Id = $"{Input.TimeUserId}" },
					},
					Source = { Content = Serialize(Input) },
				};
			return Record.Create();
		}
	}

	/// <summary>
	/// The input context extended with the API client that the agent's conversion calls use.
	/// </summary>
	internal record AgentContext
		: QueryExtractorInputContext
	{
		public required ApiClient ApiClient { get; init; }
	}
}
