/*
 * Record for a Seltalio activity tag. It has the category's active, description and type fields,
 * plus a billing code, UTBMS, and phase and set references.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record ActivityTagJson : NamedJsonBase
{
	public bool seltalio_time__lit_Active__c
	{
		get;
		init;
	}

	public string? seltalio_time__lit_Billing_Code_Name__c
	{
		get;
		init;
	}

	public string? seltalio_time__lit_Description__c
	{
		get;
		init;
	}

	public bool seltalio_time__lit_Is_Phase__c
	{
		get;
		init;
	}

	/// <summary>
	/// The phase and set references are read and written through SalesforceIdConverter instead of
	/// as plain strings.
	/// </summary>
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_time__lit_Phase__c
	{
		get;
		init;
	}

	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_time__lit_Set__c
	{
		get;
		init;
	}

	public string? seltalio_time__lit_UTBMS__c
	{
		get;
		init;
	}

	public ActivityTagCategoryJsonType seltalio_time__lit_Type__c
	{
		get;
		init;
	}

	/// <summary>
	/// Extends the base debugger display by adding the tag type under Type and the billing code
	/// name under Data.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(seltalio_time__lit_Type__c).Data.Add(seltalio_time__lit_Billing_Code_Name__c);
	}
}
