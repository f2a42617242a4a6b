/*
 * Error detail with nothing beyond the string Tag it inherits.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

public record ErrorJsonError : TagJsonRecord
{
}
