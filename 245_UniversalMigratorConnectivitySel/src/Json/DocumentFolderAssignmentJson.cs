namespace UniversalMigrator.Connectivity.Seltalio.Json;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Describes the placement of a migrated document folder under a case or matter record. The
/// template overrides the generated folder path and name, while the structure gives the literal
/// slash-delimited destination path.
/// </summary>
public record DocumentFolderAssignmentJson : JsonBase {
	/// <summary>
	/// Gets or initializes an override value for the generated folders for path and name.
	/// </summary>
	/// <remarks>
	/// The custom name is limited to 50 characters and must be sanitized. To use the standard Salesforce file naming
	/// you must leave this value null.
	/// </remarks>
	public string? seltalio_docs__Folder_Structure_Template__c { get; init; }
	/// <summary>
	/// Gets or initializes the literal path slash-delimited path string for the destination folder.
	/// </summary>
	public string? seltalio_docs__Folder_Structure__c { get; init; }
	/// <summary>
	/// Gets or initializes the ID of the record being associated (the case or matter record).
	/// </summary>
	public string? seltalio_docs__Record_Id__c { get; init; }
}
