/*
 * Base class for the BillQuick extraction agents. It streams rows of one record type from the
 * legacy database and gives subclasses shared helpers. The helpers turn legacy keys into prefixed
 * target ids and map legacy data types and table names to target custom-field kinds and packet
 * tables. Items come from GetItemsAsync, which reads every TData row through LegacyDb, so both
 * required properties must be supplied when the agent is created. Each id helper passes a fixed
 * "Table.Column"-style prefix and the raw id to Frame.PrefixId.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick;

	/// <summary>
	/// Generic over the row type read from the legacy database and the agent's options type. It
	/// takes no agent arguments.
	/// </summary>
	internal abstract class Agent<TData, TOptions>
			: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
	{
		/// <summary>
		/// Custom-field keys written as "Table.Column" paths of the legacy schema. Each is a
		/// get-only auto-property with an initializer, so its value is set once per closed generic
		/// type.
		/// </summary>
		protected static string Custom_Contact_ClientSince { get; } = ("ContactInfo.Cli_ClientSince");

		protected static string Custom_Contact_EmailInvoice { get; } = ("ContactInfo.Cli_EmailInvoice");

		protected static string Custom_Contact_JointInvoice { get; } = ("ContactInfo.Cli_JointInvoice");

		protected static string Custom_Contact_PaymentTermId { get; } = ("ContactInfo.Cli_PaymentTermID");

		protected static string Custom_Matter_BillingTypeId { get; } = ("ProjectInfo.Pro_BillingTypeID");

		protected static string Custom_Matter_Cost { get; } = ("ProjectInfo.Pro_ProjectCost");

		/// <summary>
		/// The Matter email, joint-invoice and payment-term keys hold the same ContactInfo strings
		/// as their Contact counterparts, so both sides produce identical keys.
		/// </summary>
		protected static string Custom_Matter_EmailInvoice { get; } = ("ContactInfo.Cli_EmailInvoice");

		protected static string Custom_Matter_InvoiceTypeId { get; } = ("ProjectInfo.Pro_InvoiceTypeID");

		protected static string Custom_Matter_FeeAmount { get; } = ("ProjectInfo.Pro_FeeAmount");

		protected static string Custom_Matter_JointInvoice { get; } = ("ContactInfo.Cli_JointInvoice");

		protected static string Custom_Matter_PaymentTermId { get; } = ("ContactInfo.Cli_PaymentTermID");

		protected static string Custom_Matter_RetainerAmount { get; } = ("ProjectInfo.Pro_RetainerAmount");

		protected static string Custom_Matter_StatementTypeId { get; } = ("ProjectInfo.Pro_StatementTypeID");

		protected static string Custom_User_BillOtRate { get; } = ("EmployeeInfo.Emp_BillOtRate");

		protected static string Custom_User_BillRate { get; } = ("EmployeeInfo.Emp_BillRate");

		protected static string Custom_User_CostOtRate { get; } = ("EmployeeInfo.Emp_OTRate");

		protected static string Custom_User_CostRate { get; } = ("EmployeeInfo.Emp_CostRate");

		protected static string Custom_User_DateHired { get; } = ("EmployeeInfo.Emp_DateHired");

		protected static string Custom_User_DateReleased { get; } = ("EmployeeInfo.Emp_DateReleased");

		/// <summary>
		/// Public init with protected get: callers set it in the object initializer, and only
		/// subclasses can read it.
		/// </summary>
		public required LegacyDatabase LegacyDb { protected get; init; }

		public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

		/// <summary>
		/// Lists every TData row from the legacy database and passes the cancellation token along,
		/// so stopping enumeration is up to the caller.
		/// </summary>
		protected override System.Collections.Generic.IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

		protected static string GetChartOfAccountCategoryId(string Id) => Frame.PrefixId("ChartOfAccounts.Category", Id);

		protected static string GetChartOfAccountId(string Id) => Frame.PrefixId("ChartOfAccounts.Account", Id);

		protected static string GetClientContactId(string Id) => Frame.PrefixId("ClientInfo.Client_ContactID", Id);

		protected static string GetClientId(string Id) => Frame.PrefixId("ClientInfo.ClientID", Id);

		protected static string GetContactCategoryDetailId(string Id) => Frame.PrefixId("Category.CategoryDetail", Id);

		protected static string GetContactCategoryId(string Id) => Frame.PrefixId("Category.Category", Id);

		/// <summary>
		/// Prefixes twice. First "UserCurr" is combined with ParentType, then that result is
		/// combined with Id. Currency ids from different parent types therefore get different outer
		/// prefixes.
		/// </summary>
		protected static string GetCurrencyId(string ParentType, string Id) => Frame.PrefixId(Frame.PrefixId("UserCurr", ParentType), Id);

		/// <summary>
		/// Uses the text form of both values as prefix and id. Renaming a TableName or FieldName
		/// member therefore changes the generated definition id.
		/// </summary>
		protected static string GetCustomFieldDefinitionId(TableName TableName, FieldName FieldName) => Frame.PrefixId($"{TableName}", $"{FieldName}");

		protected static string GetCustomFieldDefinitionId(string ParentType, string Id) => Frame.PrefixId(ParentType, Id);

		/// <summary>
		/// Several legacy types share one kind. Decimal and Numeric become Number, and Memo,
		/// MemoRTF and Text become TextArea. Unknown and any value not listed fall through to
		/// Unknown.
		/// </summary>
		protected static string GetCustomFieldKind(DataType Input)
		{
			switch (Input)
			{
				case DataType.Date:
					return CustomFieldDefinitionPacketKind.Date;
				case DataType.Currency:
					return CustomFieldDefinitionPacketKind.Money;
				case DataType.Decimal:
					return CustomFieldDefinitionPacketKind.Number;
				case DataType.Memo:
					return CustomFieldDefinitionPacketKind.TextArea;
				case DataType.MemoRTF:
					return CustomFieldDefinitionPacketKind.TextArea;
				case DataType.Numeric:
					return CustomFieldDefinitionPacketKind.Number;
				case DataType.String:
					return CustomFieldDefinitionPacketKind.TextLine;
				case DataType.Text:
					return CustomFieldDefinitionPacketKind.TextArea;
				case DataType.Unknown:
					return CustomFieldDefinitionPacketKind.Unknown;
				default:
					return CustomFieldDefinitionPacketKind.Unknown;
			}
		}

		/// <summary>
		/// The preset prefixes match the strings in Custom_Matter_BillingTypeId,
		/// Custom_Matter_InvoiceTypeId and Custom_Matter_StatementTypeId. This keeps a preset's id
		/// space tied to the field it belongs to.
		/// </summary>
		protected static string GetCustomPresetBillingTypeId(string Id) => Frame.PrefixId("ProjectInfo.Pro_BillingTypeID", Id);

		protected static string GetCustomPresetInvoiceTypeId(string Id) => Frame.PrefixId("ProjectInfo.Pro_InvoiceTypeID", Id);

		protected static string GetCustomPresetStatementTypeId(string Id) => Frame.PrefixId("ProjectInfo.Pro_StatementTypeID", Id);

		protected static string GetExpenseActivityTemplateId(string Id) => Frame.PrefixId("ExpenseCodes.ExpenseCodeID", Id);

		protected static string GetExpenseActivityId(string Id) => Frame.PrefixId("ExpenseLog.ExpenseLogID", Id);

		/// <summary>
		/// The enum member's name is placed in front of "FeeSchedule". With Standard and id "7",
		/// the inner call combines "Standard" with "FeeSchedule", and the outer call combines that
		/// result with "7".
		/// </summary>
		protected static string GetFeeScheduleId(FeeScheduleType FeeScheduleType, string Id)
			=> Frame.PrefixId(Frame.PrefixId($"{FeeScheduleType}", "FeeSchedule"), Id);

		protected static string GetFeeScheduleDetailId(FeeScheduleType FeeScheduleType, string Id)
			=> Frame.PrefixId(Frame.PrefixId($"{FeeScheduleType}", "FeeScheduleDetail"), Id);

		protected static string GetMatterCategoryDetailId(string Id) => Frame.PrefixId("ProjectCat.ProjectCatDetail", Id);

		protected static string GetMatterCategoryId(string Id) => Frame.PrefixId("ProjectCat.ProjectCat", Id);

		protected static string GetMatterId(string Id) => Frame.PrefixId("ProjectInfo.ProjectID", Id);

		protected static string GetOfficeId(string Id) => Frame.PrefixId("CompanyInfo.CompanyID", Id);

		/// <summary>
		/// Client and Vendor both land in the contact packet table. Budget, Estimate,
		/// PurchaseOrder, Unknown and any other value go to the unmapped-entity table, so an
		/// unmapped table still produces a destination.
		/// </summary>
		protected static string GetPacketType(TableName Input)
		{
			switch (Input)
			{
				case TableName.Client:
					return MigrationDbContextTables.ContactPacket;
				case TableName.Vendor:
					return MigrationDbContextTables.ContactPacket;
				case TableName.Project:
					return MigrationDbContextTables.MatterPacket;
				case TableName.Employee:
					return MigrationDbContextTables.UserPacket;
				case TableName.Company:
					return MigrationDbContextTables.OfficePacket;
				case TableName.ActivityCode:
					return MigrationDbContextTables.ActivityTagPacket;
				case TableName.ClientContact:
					return MigrationDbContextTables.ContactRelatedEntityPacket;
				case TableName.ExpenseCode:
					return MigrationDbContextTables.ExpenseActivityTemplatePacket;
				case TableName.ExpenseLog:
					return MigrationDbContextTables.ExpenseActivityPacket;
				case TableName.Invoice:
					return MigrationDbContextTables.ArInvoicePacket;
				case TableName.TimeEntry:
					return MigrationDbContextTables.TimeActivityPacket;
				case TableName.Budget:
					return MigrationDbContextTables.UnmappedEntityPacket;
				case TableName.Estimate:
					return MigrationDbContextTables.UnmappedEntityPacket;
				case TableName.PurchaseOrder:
					return MigrationDbContextTables.UnmappedEntityPacket;
				case TableName.Unknown:
					return MigrationDbContextTables.UnmappedEntityPacket;
				default:
					return MigrationDbContextTables.UnmappedEntityPacket;
			}
		}

		protected static string GetTermsId(string ParentType, string Id) => Frame.PrefixId(Frame.PrefixId("Terms", ParentType), Id);

		/// <summary>
		/// Uses the same prefix as GetTransactionId, so both return the same id for the same input.
		/// </summary>
		protected static string GetTimeActivityId(string Id) => Frame.PrefixId("Transactions.TransactionID", Id);

		protected static string GetTimeActivityTemplateId(string Id) => Frame.PrefixId("TimeCode.ActivityCode", Id);

		protected static string GetTransactionId(string Id) => Frame.PrefixId("Transactions.TransactionID", Id);

		protected static string GetUserCategoryDetailId(string Id) => Frame.PrefixId("EEOCategory.EEOCategoryDetail", Id);

		protected static string GetUserCategoryId(string Id) => Frame.PrefixId("EEOCategory.EEOCategory", Id);

		protected static string GetUserId(string Id) => Frame.PrefixId("EmployeeInfo.EmployeeID", Id);

		/// <summary>
		/// One custom-field label: the parent type it belongs to, its default text, the FieldName
		/// it maps to, and its source column name. All four properties must be set at creation.
		/// </summary>
		internal record CustomLabel
		{
			public required string ParentType { get; init; }

			public required string DefaultLabel { get; init; }

			public required FieldName FieldName { get; init; }

			public required string ColumnName { get; init; }
		}

		/// <summary>
		/// The member names appear in fee schedule ids through GetFeeScheduleId and
		/// GetFeeScheduleDetailId. Renaming a member changes those ids.
		/// </summary>
		internal enum FeeScheduleType
		{
			Unknown,

			Standard,

			Cost,
		}
	}
