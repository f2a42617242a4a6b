/*
 * Immutable record describing one field placed on a template document: its kind, identifiers,
 * signer, position and size, whether it is required, its group, text length hints and font and
 * validation settings.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

public record TemplateJsonDocumentField : JsonRecord
{
    public string? Type { get; init; }
    
    public string? Api_Id { get; init; }

    public string? Name { get; init; }

    public string? Signer { get; init; }

    public long? X { get; init; }

    public long? Y  { get; init; }

    public long? Width { get; init; }

    public long? Height { get; init; }

    public bool? Required { get; init; }

    public string? Group { get; init; }

    public TemplateJsonDocumentFormFieldTextLength? Avg_Text_Length { get; init; }

    /// <summary>
    /// IsMultiLine and OriginalFontSize are not nullable, so they read false and 0 when never set.
    /// </summary>
    public bool IsMultiLine { get; init; }

    public long OriginalFontSize { get; init; }

    public string? FontFamily { get; init; }

    public string? Validation_Type { get; init; }
}
