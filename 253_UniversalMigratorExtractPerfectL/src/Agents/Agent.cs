/*
 * Base for agents that read rows from a legacy database and turn them into packets for a migration
 * store. Items are streamed by element type from LegacyDb. Static helpers build ids by prefixing
 * or aggregating table names with legacy codes, so packets made by different agents can refer to
 * each other through matching ids. The time and expense converters yield activity packets gated by
 * include options, plus activity tag links for time entries. The folder helpers rebuild a
 * document's folder path from cached parent links.
 */
using System.Collections.Immutable;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Subclasses choose the row type and options. TargetTimeZone and LegacyDb are required init
/// properties, so both are assigned when an instance is created.
/// </summary>
abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	public required LegacyDatabase LegacyDb { protected get; init; }
	/// <summary>
	/// Rows are listed from the legacy database by TData, and the token is passed through so
	/// cancellation stops the listing.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);
	/// <summary>
	/// The id of nothing, which the store reads as no reference.
	/// </summary>
	protected static string NoneId => Frame.QueryWhereNotFoundResultNone;
	protected static string GetActivityTagActivityCodeId(string Id) => Frame.PrefixId(TableNames.ActivityTagActivityCode, Id);
	protected static string GetActivityTagTaskCodeId(string Id) => Frame.PrefixId(TableNames.ActivityTagTaskCode, Id);
	/// <summary>
	/// A matter category shares the matter's id, so both resolve to the same key for a given client
	/// and matter code.
	/// </summary>
	protected static string GetMatterCategoryId(string ClientCode, string MatterCode) => GetMatterId(ClientCode, MatterCode);
	/// <summary>
	/// The id is the display number built from the client and matter codes, so every agent
	/// computing it from the same codes gets the same id.
	/// </summary>
	protected static string GetMatterId(string ClientCode, string MatterCode) =>
		MatterPacket.Create_DisplayNumber(ClientCode, MatterCode);
	/// <summary>
	/// A blank invoice code yields NoneId, so an activity without an invoice carries the
	/// no-reference id instead of an aggregate built from an empty code.
	/// </summary>
	protected static string GetInvoiceId(string InvoiceCode)
	{
		var Result = NoneId;
		if (InvoiceCode.IsNotBlank()) Result = Frame.AggregateId(InvoiceCode);
		return Result;
	}
	/// <summary>
	/// Static fields and custom columns differ only by the middle table name, so a static field and
	/// a column with the same name under the same parent type still get distinct ids.
	/// </summary>
	protected static string GetStaticCustomFieldId(string ParentType, string FieldName) =>
		Frame.AggregateId(ParentType, TableNames.StaticCustomField, FieldName);
	protected static string GetCustomFieldId(string ParentType, string ColumnName) =>
		Frame.AggregateId(ParentType, TableNames.CustomField, ColumnName);

	/// <summary>
	/// Each key is its own property name through nameof, so renaming a property changes the stored
	/// key text.
	/// </summary>
	protected static string Misc1 { get; } = nameof(Misc1);
	protected static string Misc2 { get; } = nameof(Misc2);
	protected static string Misc3 { get; } = nameof(Misc3);
	protected static string Custom_Ledes { get; } = nameof(Custom_Ledes);
	protected static string Custom_Contact_EmployedDate { get; } = nameof(Custom_Contact_EmployedDate);
	protected static string Custom_Contact_Mail_List { get; } = nameof(Custom_Contact_Mail_List);
	protected static string Custom_Contact_Specialty { get; } = nameof(Custom_Contact_Specialty);
	protected static string Custom_Contact_Children { get; } = nameof(Custom_Contact_Children);
	protected static string Custom_Contact_CitizenOf { get; } = nameof(Custom_Contact_CitizenOf);
	protected static string Custom_Contact_Approved_For { get; } = nameof(Custom_Contact_Approved_For);
	protected static string Custom_Contact_Birth_Citizenship { get; } = nameof(Custom_Contact_Birth_Citizenship);
	protected static string Custom_Contact_Capacity { get; } = nameof(Custom_Contact_Capacity);
	protected static string Custom_Contact_Country_Code { get; } = nameof(Custom_Contact_Country_Code);
	protected static string Custom_Contact_Domain { get; } = nameof(Custom_Contact_Domain);
	protected static string Custom_Contact_Entity { get; } = nameof(Custom_Contact_Entity);
	protected static string Custom_Contact_Full_Address { get; } = nameof(Custom_Contact_Full_Address);
	protected static string Custom_Contact_Incorporated { get; } = nameof(Custom_Contact_Incorporated);
	protected static string Custom_Contact_IsFirm { get; } = nameof(Custom_Contact_IsFirm);
	protected static string Custom_Contact_IsFluentEnglish { get; } = nameof(Custom_Contact_IsFluentEnglish);
	protected static string Custom_Contact_IsPrivate { get; } = nameof(Custom_Contact_IsPrivate);
	protected static string Custom_Contact_OTL_Date { get; } = nameof(Custom_Contact_OTL_Date);
	protected static string Custom_Contact_OTL_Id { get; } = nameof(Custom_Contact_OTL_Id);
	protected static string Custom_Contact_Party_type { get; } = nameof(Custom_Contact_Party_type);
	protected static string Custom_Contact_PostalFormat { get; } = nameof(Custom_Contact_PostalFormat);
	protected static string Custom_Contact_Rol { get; } = nameof(Custom_Contact_Rol);
	protected static string Custom_Contact_Rolodex { get; } = nameof(Custom_Contact_Rolodex);
	protected static string Custom_Contact_Security { get; } = nameof(Custom_Contact_Security);
	protected static string Custom_Contact_Type { get; } = nameof(Custom_Contact_Type);
	protected static string Custom_Contact_VendorCode { get; } = nameof(Custom_Contact_VendorCode);

	protected static string GetClientContactId(string Id) => Frame.PrefixId(TableNames.ClientContact, Id);
	protected static string GetVendorContactId(string Id)
	{
		// in PerfectLaw, Vendor Ids are only unique to the first 10 characters
		const int NumberOfChars = 10;
		// Example: a 14-character id keeps its first 10 characters. Blank ids and ids of 10 or
		// fewer characters pass unchanged, so two vendor ids that differ only after the tenth
		// character map to one contact.
		if (Id.IsNotBlank() && Id.Length > NumberOfChars)
		{
			Id = Id[..NumberOfChars];
		}
		return Frame.PrefixId(TableNames.VendorContact, Id);
	}
	/// <summary>
	/// A null id is replaced by NoneId before prefixing.
	/// </summary>
	protected static string GetRelatedPartyContactId(string? Id) => Frame.PrefixId(TableNames.RelatedPartyContact, Id ?? NoneId);

	protected static async IAsyncEnumerable<object> ConvertItemsAsync(TimeActivity Input,
		Include_TimeActivity_Billed? Include_TimeActivity_Billed,
		Include_TimeActivity_Unbilled? Include_TimeActivity_Unbilled,
		Include_ActivityTagRelatedTimeActivity? Include_ActivityTagRelatedTimeActivity,
		TimeActivityTemplateCache TemplateCache)
	{
		// The same Id serves as the packet id and as the base of the tag link ids, so the links
		// point at this packet.
		var Id = Input.Id ?? NoneId;
		var timeActivityPacket = MigrationDbContextTables.TimeActivityPacket;

		var invoiceId = GetInvoiceId(Input.InvoiceCode);

		// Billed rows follow the billed option, while unbilled and prospective rows both follow
		// the unbilled option. A missing option counts as disabled, and any other subtype throws
		// NotSupportedException when enumeration starts.
		var isEnabled = Input is BilledTimeActivity ?
				(Include_TimeActivity_Billed?.IsEnabled() ?? false) :
				Input is UnbilledTimeActivity ?
					(Include_TimeActivity_Unbilled?.IsEnabled() ?? false) :
					Input is UnbilledTimeActivityProspective ?
						(Include_TimeActivity_Unbilled?.IsEnabled() ?? false) :
						throw new NotSupportedException();

		// Only prospective rows get Prospective status; the others keep the enum's default value.
		var packetStatus = Input is UnbilledTimeActivityProspective ? PacketStatus.Prospective : default;

		if (isEnabled)
		{
			var matterPacketId = GetMatterId(Input.ClientCode, Input.MatterCode);

			// Duration and hourly rate are derived from the actual total and hours, while the
			// billed total is kept separately as the total override.
			var timeCalulation = new TimeActivityCalulator
			{
				Total = Input.Actual_Total,
				Duration = Input.Actual_Hours,
			}.Caluclate();

			// The description is chosen from the non-blank values of the row text and the template
			// subject, with the row text listed first.
			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Status = packetStatus,
					Id = Id,
					Description = new []
					{
						Input.Description,
						TemplateCache.ById.TryGetValue(Input.ActivityCodeId)?.Subject,
					}.WhereIsNotBlank().Coalesce(),
					Date = Input.Date,
					Duration = timeCalulation.Duration,
					HourlyRate = timeCalulation.HourlyRate,
					IsBillable = Input.Billable,
					Total =
					{
						Override = Input.Billed_Total,
					},
					Parent = PolymorphicIds.From(matterPacketId, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoiceId },
					TimeActivityTemplate = {
						Id = Input.ActivityCodeId
					},
					User =
					{
						Id = Input.Actual_AttorneyId
					},
				},
			}.Create();
		}

		// Tag links follow their own option, not isEnabled, so they are yielded even when the time
		// packet itself is skipped.
		if (Include_ActivityTagRelatedTimeActivity.IsEnabled())
		{
			// Link Activity Code and Task Code
			foreach (var (relatedActivityTagId, activityTagPrefix) in new[]
					 {
					 	(Id: GetActivityTagActivityCodeId(Input.ActivityCodeId), Suffix: Constants.ActivityTagActivityCode),
					 	(Id: GetActivityTagTaskCodeId(Input.TaskCodeId), Suffix: Constants.ActivityTagTaskCode),
					 })
			{
				// The link id is the activity id combined with the code-kind constant, so an
				// entry's activity-code link and task-code link get distinct ids.
				yield return new Frame<ActivityTagRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.PrefixId(Id, activityTagPrefix),
						ActivityTag =
						{
							Id = relatedActivityTagId
						},
						RelatedTo = PolymorphicIds.From(Id, timeActivityPacket),
					},
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Mirrors the time conversion, but prices by units rather than hours and sets no user or tag
	/// links.
	/// </summary>
	protected static async IAsyncEnumerable<object> ConvertItemsAsync(ExpenseActivity Input,
		Include_ExpenseActivity_Billed? Include_ExpenseActivity_Billed,
		Include_ExpenseActivity_Unbilled? Include_ExpenseActivity_Unbilled,
		Include_ActivityTagRelatedExpenseActivity? Include_ActivityTagRelatedExpenseActivity,
		ExpenseActivityTemplateCache TemplateCache)
	{
		var Id = Input.Id ?? NoneId;

		var isEnabled = Input is BilledExpenseActivity ?
				(Include_ExpenseActivity_Billed?.IsEnabled() ?? false) :
				Input is UnbilledExpenseActivity ?
					(Include_ExpenseActivity_Unbilled?.IsEnabled() ?? false) :
					Input is UnbilledExpenseActivityProspective ?
						(Include_ExpenseActivity_Unbilled?.IsEnabled() ?? false) :
						throw new NotSupportedException();

		var packetStatus = Input is UnbilledExpenseActivityProspective ? PacketStatus.Prospective : default;

		if (isEnabled)
		{
			var matterPacketId = GetMatterId(Input.ClientCode, Input.MatterCode);

			var invoiceId = GetInvoiceId(Input.InvoiceCode);

			// Unit price and unit count are derived from the actual total and units.
			var calulation = new ExpenseActivityCalulator
			{
				Total = Input.Actual_Total,
				Units = Input.Actual_Units,
			}.Caluclate();

			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Status = packetStatus,
					Id = Id,
					Description = new []
					{
						Input.Description,
						TemplateCache.ById.TryGetValue(Input.ExpenseActivityTemplateId)?.Subject,
					}.WhereIsNotBlank().Coalesce(),
					Date = Input.Date,
					IsBillable = Input.Billable,
					Total =
					{
						Override = Input.Billed_Total,
					},
					Unit =
					{
						Rate = calulation.UnitPrice,
						Count = calulation.Units,
					},
					Parent = PolymorphicIds.From(matterPacketId, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoiceId },
					ExpenseActivityTemplate = {
						Id = Input.ExpenseActivityTemplateId
					},
				},
			}.Create();
		}
	}

	/// <summary>
	/// Walks upward through ParentId and adds each folder at the front, so the list reads from the
	/// root down. The walk stops at the first id that is absent from the cache, which includes a
	/// null parent.
	/// </summary>
	protected static LinkedList<DocumentFolder> GetFolderPath(DocumentFolderCache Cache, long DocumentFolderId)
	{
		// the caller needs this to be top down
		var Path = new LinkedList<DocumentFolder>();

		// Seeing a folder a second time means the parent links form a cycle, so the walk ends
		// instead of looping forever.
		var Hashset = new HashSet<DocumentFolder>();
		var Loop = false;
		var NextId = DocumentFolderId as long?;
		while (Cache.ById.TryGetValue(NextId, Default: null!) is { } Folder)
		{
			if (!Hashset.Add(Folder))
			{
				Loop = true;
				break;
			}
			Path.AddFirst(Folder);
			NextId = Folder.ParentId;
		}
		// For a cycle, the list is rotated so that the smallest folder id comes first. Example:
		// ids 7, 3, 9 give a minimum of 3; moving 7 to the end yields 3, 9, 7.
		if (Loop)
		{
			var RootId = Path.Select(x => x.Id).Min();
			while (Path.First() is { } First && First.Id != RootId)
			{
				Path.RemoveFirst();
				Path.AddLast(First);
			}
		}
		return Path;
	}

	/// <summary>
	/// Builds one path per link of the document and returns the deepest as joined text. Ties go to
	/// the joined name that sorts last. Example: paths of two folders and one folder give the
	/// two-folder path.
	/// </summary>
	protected static string GetFolderPath(DocumentFolderCache Cache, DocumentLinkCache_ByDocumentId Links, string DocumentId)
	{
		var Result = FolderNames.EmptyFolderName;

		var Paths = new List<LinkedList<DocumentFolder>>();
		foreach (var Link in Links.ByIds[DocumentId])
		{
			Paths.Add(GetFolderPath(Cache, Link.DocumentFolderId));
		}

		var Path = Paths
			.Select(x => new
			{
				x,
				Path = FolderNames.JoinFolderName(x.Select(x => x.Name)),
			})
			.OrderByDescending(x => x.x.Count)
			.ThenByDescending(x => x.Path)
			.ToList()
			.Select(x => x.Path)
			.FirstOrDefault()
			;
		// With no links, FirstOrDefault gives null and the empty folder name is kept.
		if (Path is not null)
		{
			Result = Path;
		}

		return Result;
	}

	/// <summary>
	/// Office ids are prefixed with the office table name, while related matter and participating
	/// user ids below are aggregated with their table names.
	/// </summary>
	protected static string GetOffficeId(string Id) => Frame.PrefixId(TableNames.Office, Id!);
	protected static string GetMatterRelatedMatterId(string Id) => Frame.AggregateId(TableNames.MatterRelatedMatter, Id);
	protected static string GetMatterParticipatingUserId(string Id) => Frame.AggregateId(TableNames.MatterParticipatingUser, Id);
}
