namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Insert requires user 'View Setup and Configuration' Permission
/// InsertAll does not
/// </summary>
// https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_contentnote.htm?q=ContentNote
public record ContentNoteJsonBase : JsonBase
{
}
