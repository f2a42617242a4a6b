/*
 * Describes an activity tag record read from JSON. Each property is bound to a Salesforce-style
 * field name, and the tag's code and subject are layered onto the inherited debugger display.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Advologix.Json
{
	public record ActivityTagJson : JsonBase
	{
		[JsonPropertyName( "advpm__Active__c" )]
		public bool IsActive { get; init; }

		/// <summary>
		/// The JSON "Name" field lands in ReferenceCode, while Subject comes from advpm__Name__c
		/// instead.
		/// </summary>
		[JsonPropertyName( "Name" )]
		public string ReferenceCode { get; init; }

		[JsonPropertyName( "advpm__Name__c" )]
		public string Subject { get; init; }

		[JsonPropertyName( "advpm__Description__c" )]
		public string Description { get; init; }
		
		/// <summary>
		/// Cost and Price are nullable, so an absent or null JSON value stays null rather than
		/// becoming zero.
		/// </summary>
		[JsonPropertyName( "advpm__Cost__c" )]
		public decimal? Cost { get; init; }

		[JsonPropertyName( "advpm__Price__c" )]
		public decimal? Price { get; init; }

		[JsonPropertyName( "advpm__UTBMS_Code_Set__c" ), JsonConverter( typeof( SalesforceIdConverter ) )]
		public string ActivityTagCategoryId { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base
			.GetDebuggerDisplayBuilder( Builder )
			.Prefix.Add( ReferenceCode )
			.Data.Add( Subject );
	}
}
