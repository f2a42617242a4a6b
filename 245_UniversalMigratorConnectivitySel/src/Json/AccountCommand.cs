/*
 * Immutable record of the Seltalio person fields sent with an account command, built on the shared
 * base command. Every field is nullable and can only be set when the record is created, so null
 * means the field was not supplied.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record AccountCommand : AccountCommandBase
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

	public string? seltalio_pm__Social_Security_Number__c
	{
		get;
		init;
	}

	/// <summary>
	/// The birth date is held as a DateTimeOffset, so it keeps its time-zone offset.
	/// </summary>
	public DateTimeOffset? seltalio_pm__Date_of_birth__c
	{
		get;
		init;
	}
}
