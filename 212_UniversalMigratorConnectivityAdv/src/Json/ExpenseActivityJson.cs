/*
 * Describes an expense entry read from JSON, mapping each property to a Salesforce field name. The
 * fields holding links to other records go through SalesforceIdConverter. Nullable dates and
 * numbers keep missing values as null, and the debugger display adds nothing beyond the base.
 */
using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Advologix.Json
{
	public record ExpenseActivityJson : JsonBase
	{
		[JsonPropertyName( "advpm__Billing_Disposition__c" )]
		public string Disposition { get; init; }

		[JsonPropertyName( "advpm__Category__c" )]
		public string Category { get; init; }

		[JsonPropertyName( "advpm__Billing_Status__c" )]
		public string Status { get; init; }

		[JsonPropertyName( "advpm__Payment_Method__c" )]
		public string PaymentMethod { get; init; }

		[JsonPropertyName( "advpm__Type__c" )]
		public string Type { get; init; }

		[JsonPropertyName( "advpm__Payment_Reference__c" )]
		public string PaymentReference { get; init; }

		/// <summary>
		/// Stays null when the JSON field is absent or null, so no default date is invented.
		/// </summary>
		[JsonPropertyName( "advpm__Expense_Date__c" )]
		public DateTimeOffset? Date { get; init; }

		/// <summary>
		/// Here the JSON "Name" field feeds Subject, whereas in ActivityTagJson the same field
		/// feeds ReferenceCode.
		/// </summary>
		[JsonPropertyName( "Name" )]
		public string Subject { get; init; }

		[JsonPropertyName( "advpm__Description__c" )]
		public string Description { get; init; }

		/// <summary>
		/// Quantity, Amount and Total are each read as given; nothing here checks or computes any
		/// relation between them.
		/// </summary>
		[JsonPropertyName( "advpm__Quantity__c" )]
		public decimal? Quantity { get; init; }

		[JsonPropertyName( "advpm__Expense_Amount__c" )]
		public decimal? Amount { get; init; }

		[JsonPropertyName( "advpm__Total_Amount__c" )]
		public decimal? Total { get; init; }

		[JsonPropertyName( "advpm__Invoice_Number__c" )]
		public string ExternalInvoiceNumber { get; init; }

		/// <summary>
		/// These id fields are read through SalesforceIdConverter rather than plain string
		/// handling. ActivityTagCategoryId shares its JSON name with ActivityTagJson.
		/// </summary>
		[JsonPropertyName( "advpm__UTBMS_Code__c" ), JsonConverter( typeof( SalesforceIdConverter ) )]
		public string ActivityTagId { get; init; }

		[JsonPropertyName( "advpm__UTBMS_Code_Set__c" ), JsonConverter( typeof( SalesforceIdConverter ) )]
		public string ActivityTagCategoryId { get; init; }

		[JsonPropertyName( "advpm__Vendor__c" ), JsonConverter( typeof( SalesforceIdConverter ) )]
		public string VendorId { get; init; }

		[JsonPropertyName( "advpm__Incurred_By__c" ), JsonConverter( typeof( SalesforceIdConverter ) )]
		public string IncurredByTimekeeperId { get; init; }

		[JsonPropertyName( "advpm__Matter__c" ), JsonConverter( typeof( SalesforceIdConverter ) )]
		public string MatterId { get; init; }

		/// <summary>
		/// Returns the base builder untouched, so the display shows only what JsonBase contributes.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base
			.GetDebuggerDisplayBuilder( Builder );
	}
}
