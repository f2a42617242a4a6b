/*
 * Record for a Seltalio activity tag category: the name from the base plus an active flag, a
 * description and a category type.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record ActivityTagCategoryJson : NamedJsonBase
{
	public bool seltalio_time__lit_Active__c
	{
		get;
		init;
	}

	public string? seltalio_time__lit_Description__c
	{
		get;
		init;
	}

	public ActivityTagCategoryJsonType seltalio_time__lit_Type__c
	{
		get;
		init;
	}
}
