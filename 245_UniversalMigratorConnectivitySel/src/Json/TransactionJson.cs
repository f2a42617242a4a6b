/*
 * Immutable record for one financial transaction read from JSON, adding account, amount, status,
 * type, payee and related-record fields to ExternalJsonBase. Each added property is nullable, so
 * any field missing from the JSON stays null.
 */
using System;
using System.Text.Json.Serialization;
using Universal.Common;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record TransactionJson : ExternalJsonBase
{
	public string? seltalio_fin__lit_Account_Source__c { get; init; }
	public string? seltalio_fin__lit_Item__c { get; init; }
	public decimal? seltalio_fin__lit_Amount__c { get; init; }
	public string? Bank_Account_Name__c { get; init; }
	public string? seltalio_fin__lit_Related_Record__c { get; init; }
	public string? seltalio_fin__lit_Memo__c { get; init; }
	public string? seltalio_fin__lit_Method__c { get; init; }
	public string? seltalio_fin__lit_Notes__c { get; init; }
	public string? seltalio_fin__lit_Parent_Transaction__c { get; init; }
	public string? seltalio_fin__lit_Status__c { get; init; }
	public string? seltalio_fin__lit_Transaction_Type__c { get; init; }
	public string? seltalio_fin__lit_Payor_Payee__c { get; init; }
	public string? seltalio_fin__lit_Description__c { get; init; }
	public DateTimeOffset? seltalio_fin__lit_Date_Paid__c { get; init; }

	/// <summary>
	/// Builds on the base display, putting the transaction type in its Type part and then the
	/// description in its Data part; null values are passed on unchanged.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Type.Add(seltalio_fin__lit_Transaction_Type__c).Data.Add(seltalio_fin__lit_Description__c);
}
