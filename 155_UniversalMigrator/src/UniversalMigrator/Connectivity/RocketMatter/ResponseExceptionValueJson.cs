/*
 * A JSON record with no members beyond those of its base.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record ResponseExceptionValueJson : System.Text.Json.JsonRecord {
}
