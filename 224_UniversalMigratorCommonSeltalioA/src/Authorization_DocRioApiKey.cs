using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Seltalio;

/// <summary>
/// The key of the document service that holds the documents' content, used with the signed-in
/// user's access token; without it documents are read through the pages' own download route.
/// </summary>
public record Authorization_DocRioApiKey : Authorization_Value<string>
{
}
