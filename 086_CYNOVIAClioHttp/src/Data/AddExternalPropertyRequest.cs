/*
 * Builds a new external property entry: GetNextContent passes Name and Value to a
 * CustomExternalPropertyRequest and leaves its Id and Destroy unset.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class AddExternalPropertyRequest : ExternalPropertyRequest
{
    /// <summary>
    /// Name and Value start as null, so callers must set both.
    /// </summary>
    public string Name { get; set; } = null!;

    public string Value { get; set; } = null!;

    protected override object GetNextContent()
    {
        return new CustomExternalPropertyRequest
        {
            Name = Name,
            Value = Value
        };
    }
}
