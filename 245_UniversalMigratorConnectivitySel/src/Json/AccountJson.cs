/*
 * Immutable record for Seltalio account data read as JSON, built on the shared account base. It
 * carries the same person fields as the command plus gender. All fields are nullable and can only
 * be set when the record is created.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record AccountJson : AccountJsonBase
{
	public string? seltalio_pm__First_Name__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Last_Name__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Salutation__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Phone_Home__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Phone_Mobile__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Phone_Other__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Phone_Work__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Email__c
	{
		get;
		init;
	}

	public DateTimeOffset? seltalio_pm__Date_of_Birth__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Social_Security_Number__c
	{
		get;
		init;
	}

	public string? seltalio_pm__Gender__c
	{
		get;
		init;
	}
}
