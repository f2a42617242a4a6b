using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time
{
	/// <summary>
	/// JSON for client
	/// </summary>
	public record ClientJson : JsonBase<Int64>
	{
		/// <summary>
		/// A custom ID that can be used as external identifier. Example: CL101 
		/// </summary>
		public String?				CustomId { get; init; }

		/// <summary>
		/// Name of the client.
		/// </summary>
		public String?				ClientName { get; init; }

		/// <summary>
		/// Billing name of the client. [Optional] 
		/// </summary>
		public String?				BillingName { get; init; }

		/// <summary>
		/// Address (line 1) of client [Optional since 7.x.27] 
		/// </summary>
		public String?				Address1 { get; init; }

		/// <summary>
		/// Address (line 2) of client [Optional since 7.x.27]
		/// </summary>
		public String?				Address2 { get; init; }

		/// <summary>
		/// Address (line 3) of client [Optional since 7.x.27]
		/// </summary>
		public String?				Address3 { get; init; }

		/// <summary>
		/// The city of the client. Example: “Nairobi" [Optional since 7.x.27]
		/// </summary>
		public String?				City { get; init; }

		/// <summary>
		/// The state/county of the client. Example: “Nairobi" [Optional since 7.x.27]
		/// </summary>
		public String?				State { get; init; }

		/// <summary>
		/// The country of the client. [Optional since 7.x.27]
		/// </summary>
		public String?				Country { get; init; }

		/// <summary>
		/// Postal code of the client. [Optional]
		/// </summary>
		public String?				PostalCode { get; init; }

		/// <summary>
		/// Main phone number of the client. [Optional since 7.x.27]
		/// </summary>
		public String?				Phone { get; init; }

		/// <summary>
		/// Email Id of the client. It will get registered as primary contact's email Id for the client. [Optional]
		/// </summary>
		public String?				Email { get; init; }

		/// <summary>
		/// Client Status. Valid options are - Active,Closed,Inactive,Lead,POTENTIAL 
		/// </summary>
		public ActiveStatus			Status { get; init; }

		/// <summary>
		/// Client Creation Date
		/// </summary>
		public DateTimeOffset		CreationDate { get; init; }

		/// <summary>
		/// Display only field. Any update on this field will not have any impact
		/// </summary>
		public Int64?				AccountManagerId { get; init; }

		/// <summary>
		/// Display only, like AccountManagerId; it travels with that id and is not used to assign a
		/// manager.
		/// </summary>
		public String?				AccountManagerName { get; init; }

		/// <summary>
		/// [Optional since 7.x.27]
		/// </summary>
		public CustomFieldsJson?	CustomFields { get; init; }

		/// <summary>
		/// Used for EDI LEDES feature - Client Tax Id. 
		/// </summary>
		public Object?				LedesClientTaxId { get; init; }

		/// <summary>
		/// Display only field.
		/// </summary>
		public String?				CurrencyCode { get; init; }

		/// <summary>
		/// Display only field.
		/// </summary>
		public String?				CurrencySymbol { get; init; }


		/// <inheritdoc/>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The summary shows the client name as data and the status in its own slot, after
			// whatever the base adds.
			return base.GetDebuggerDisplayBuilder(Builder).Data
				.Add(ClientName)
				.Status.Add(Status);
		}
	}

}
