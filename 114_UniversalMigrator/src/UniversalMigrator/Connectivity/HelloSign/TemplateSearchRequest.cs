namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Represents a search capable of locating template(s).
/// See <see href="https://developers.hellosign.com/api/reference/operation/templateList/"/>.
/// </summary>
public record TemplateSearchRequest : QuerySearchRequest
{
}
