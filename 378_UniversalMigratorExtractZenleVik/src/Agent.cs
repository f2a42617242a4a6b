/*
 * Turns source API records into migration packets and stable ids, as a generic base for extractor
 * agents. Each Get*Id helper lowercases a fixed type name and passes it with the raw id to
 * Frame.PrefixId. GetId dispatches on the runtime type of TData to one of these helpers.
 * GetCustomFieldValuePacketsAsync reads a record's custom field values through
 * GetCustomFieldValues and wraps each one in a packet frame. GetFolder(long?, cache) first builds
 * a root-to-leaf chain with GetFolderStack, then turns the part below the nearest case-linked
 * folder into a folder name.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents
{
	/// <summary>
	/// TOptions must be a reference type. Subclasses pick TData, and GetId throws for any TData it
	/// does not list.
	/// </summary>
	internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
	{
		/// <summary>
		/// Both dependencies are required init properties, set when the agent is created; only
		/// subclasses can read them.
		/// </summary>
		public required ApiClientInfoResults ApiClients { protected get; init; }
		public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

		/// <summary>
		/// Ties the per-agent item concurrency to the shared web request limit.
		/// </summary>
		protected override int? Maximum_Concurrent_Items()
		{
			return AgentConcurrency.WebRequests;
		}

		protected static string Serialize<T>(T Content)
		{
			return ConfiguredJsonSerializers.Default.Serialize(Content);
		}

		/// <summary>
		/// Gives an empty string rather than null when there is no default API client.
		/// </summary>
		protected string GetViewUrl(object Input)
		{
			var x = string.Empty;
			var client = ApiClients.DefaultClient;
			if (client is not null)
			{
				x = client.GetViewUrl(Input);
			}
			return x;
		}

		protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Name)
		{
			string id = Frame.PrefixId(ParentType, Name);
			return id;
		}

		protected static string GetNoteId(long? Id)
		{
			var od = "Note".ToLower();
			return Frame.PrefixId(od, Id);
		}

		/// <summary>
		/// Matter ids use the prefix "case", not "matter". GetMatterId(LinkedList) feeds the
		/// folder's Case id here, so that id lands under the same prefix.
		/// </summary>
		protected static string GetMatterId(long? Id)
		{
			var od = "Case".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetUserId(long? Id)
		{
			var od = "User".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetFirmId(string Id)
		{
			var od = "Firm".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetOfficeId(long? Id)
		{
			var od = "Office".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetEventTypeId(string Id)
		{
			var od = "Event_Type".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetPracticeAreaId(string Id)
		{
			var od = "Practice_Area".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetMatterStageId(string Id)
		{
			var od = "Matter_Stage".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetLeadPersonCompanyId(long? Id)
		{
			var od = "Person_Company".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetReferralSourceId(long? Id)
		{
			var od = "Referral_Source".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetTaskEntryId(long? Id)
		{
			var od = "Task".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetCalendarEntryId(long? Id)
		{
			var od = "Event".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetLocationId(long? Id)
		{
			var od = "Location".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetContactCategoryId(long? Id)
		{
			var od = "Contact_Category".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetPhoneCommunicationId(long? Id)
		{
			var od = "Phone".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetDocumentId(long? Id)
		{
			var od = "Document".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetFolderId(long? Id)
		{
			// nameof(Folder) is "Folder", so the prefix is "folder".
			var od = nameof(Folder).ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetInvoiceId(long? Id)
		{
			var od = "Invoice".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetInvoiceId(ActivityJson Input)
		{
			// EmptyIfNull lets an activity with a null Invoices list give an empty sequence;
			// Coalesce then picks from the prefixed ids of its invoices.
			return Input.Invoices.EmptyIfNull().Select(x => GetInvoiceId(x.Id)).Coalesce();
		}

		protected static string GetExpenseId(long? Id)
		{
			var od = "Expense".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetTimeEntryId(long? Id)
		{
			var od = "Time_Entry".ToLower();
			return Frame.PrefixId(od, Id);
		}

		protected static string GetCustomFieldDefinitionId(long? Id, string ParentType)
		{
			// ParentType is passed as an extra id part, so one source field id gives a distinct
			// definition id for each parent type.
			var od = "Custom_Field-Definition".ToLower();
			return Frame.PrefixId(od, Id, ParentType);
		}

		/// <summary>
		/// A null reference passes a null id on to GetUserId(long?).
		/// </summary>
		protected static string GetUserId(UniversalMigrator.Connectivity.ZenleVik.IdReferenceJson<long, UserJson> Input)
		{
			return GetUserId(Input?.Id);
		}

		protected static string UNKNOWN { get; } = "Unknown";

		/// <summary>
		/// The template of an activity without a name, the one the time and fee activities take.
		/// </summary>
		protected static string Empty_Template { get; } = "Uncategorized";

		/// <summary>
		/// The cast to object allows type patterns on the open generic TData. Persons and companies
		/// share the "person_company" prefix, and any other type throws NotSupportedException.
		/// </summary>
		protected static string GetId(TData Input)
		{
			var result = (object)Input switch
			{
				UniversalMigrator.Connectivity.ZenleVik.PersonJson x => GetLeadPersonCompanyId(x.Id),
				UniversalMigrator.Connectivity.ZenleVik.CompanyJson x => GetLeadPersonCompanyId(x.Id),
				MatterJson x => GetMatterId(x.Id),
				UniversalMigrator.Connectivity.ZenleVik.TimeActivityJson x => GetTimeEntryId(x.Id),
				UniversalMigrator.Connectivity.ZenleVik.ExpenseActivityJson x => GetExpenseId(x.Id),
				_ => throw new NotSupportedException(),
			};
			return result;
		}

		/// <summary>
		/// A record whose Custom_Field_Values has no value, or whose type is not listed, gives an
		/// empty array, so callers can always enumerate the result.
		/// </summary>
		protected static ImmutableArray<CustomFieldValueJson> GetCustomFieldValues<TInput>(TInput Input)
		{
			return Input switch
			{
				UniversalMigrator.Connectivity.ZenleVik.ContactJson x => x.Custom_Field_Values.GetValueOrDefault(ImmutableArray<CustomFieldValueJson>.Empty),
				UniversalMigrator.Connectivity.ZenleVik.MatterJson x => x.Custom_Field_Values.GetValueOrDefault(ImmutableArray<CustomFieldValueJson>.Empty),
				UniversalMigrator.Connectivity.ZenleVik.ActivityJson x => x.Custom_Field_Values.GetValueOrDefault(ImmutableArray<CustomFieldValueJson>.Empty),
				UniversalMigrator.Connectivity.ZenleVik.LeadJson x => x.Custom_Field_Values.GetValueOrDefault(ImmutableArray<CustomFieldValueJson>.Empty),
				_ => ImmutableArray<CustomFieldValueJson>.Empty,
			};
		}

		/// <summary>
		/// Declared as an async iterator, but it awaits nothing and yields one frame per value, in
		/// order.
		/// </summary>
		protected static async IAsyncEnumerable<object> GetCustomFieldValuePacketsAsync<TInput>(string ParentId, string ParentType, TInput Input)
		{
			var CustomFieldValues = GetCustomFieldValues(Input);
			foreach (var CustomFieldValue in CustomFieldValues)
			{
				// The value id joins the parent id with the field's id. One field on one parent
				// thus always maps to the same id.
				string custom_field_value_id = Frame.AggregateId(new[] { ParentId, $"{CustomFieldValue.Custom_Field?.Id}" });
				var customfieldvalue_stringvalue = CustomFieldValuePacket.StringValue(CustomFieldValue.GetValue());
				var customfielddefinition_id = GetCustomFieldDefinitionId(CustomFieldValue.Custom_Field?.Id, ParentType);
				// For list-type fields the stored value is prefixed with the definition id, so it
				// reads as an option id scoped to that definition.
				if (CustomFieldValue.Custom_Field?.Field_Type == UniversalMigrator.Connectivity.ZenleVik.CustomFieldDefinitionFieldType.List)
				{
					customfieldvalue_stringvalue = Frame.PrefixId(customfielddefinition_id, customfieldvalue_stringvalue);
				}
				var x = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = custom_field_value_id,
						Value = customfieldvalue_stringvalue,
						Parent = PolymorphicIds.From(ParentId, ParentType), 
						CustomFieldDefinition = { Id = customfielddefinition_id, }, 
					}, 
					Source =
					{
						Content = Serialize(CustomFieldValue),
					}, 
				}.CreateIfValid();
				yield return x;
			}
		}
		/// <summary>
		/// Walks from FolderId up through the parent folders in the cache. AddFirst makes the list
		/// run from root to leaf; for example, folder 3 under 2 under 1 gives [1, 2, 3].
		/// </summary>
		protected static LinkedList<DocumentFolderJson> GetFolderStack(long? FolderId, DocumentFolderApiCache Cache)
		{
#pragma warning disable format
			var result = new LinkedList<DocumentFolderJson>();
			var ids = new HashSet<long>();
			var curr = FolderId;
			while (curr is not null)
			{
				// The visited set stops the walk if the parent links loop back.
				if (!ids.Add((long)curr)) break;
				// A folder missing from the cache ends the chain at that point, so the result may
				// not reach the true root.
				var x = Cache.ById.TryGetValue(curr, null);
				if (x is null) break;
				result.AddFirst(x);
				curr = x.Folder?.Id;
			}
			return result;
#pragma warning restore format
		}
		protected static string GetMatterId(LinkedList<DocumentFolderJson> Input)
		{
			// Reversing searches from the leaf upward, so the nearest case-linked folder wins. If
			// no folder has a Case, null is passed on.
			return GetMatterId(Input.Reverse().SkipWhile(x => x.Case is null).Select(x => x.Case?.Id).FirstOrDefault());
		}
		protected static string GetFolder(LinkedList<DocumentFolderJson> Input)
		{
#pragma warning disable format
			// Keeps only the folders below the nearest case-linked one, in root-to-leaf order. For
			// [A(case), B, C] the steps are C,B,A, then C,B, then B,C.
			var folders = Input.Reverse().TakeWhile(x => x.Case is null).Reverse().Select(x => x.Name).ToLinkedList();
			var result = FolderNames.JoinFolderName(folders);
			return result;
#pragma warning restore format
		}
		protected static string GetFolder(long? FolderId, DocumentFolderApiCache Cache)
		{
			var xs = GetFolderStack(FolderId, Cache);
			return GetFolder(xs);
		}
	}
}
