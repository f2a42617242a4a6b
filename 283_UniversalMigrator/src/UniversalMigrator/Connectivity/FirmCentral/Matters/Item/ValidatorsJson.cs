/*
 * Empty record on JsonBase that declares no fields of its own.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record ValidatorsJson : JsonBase
{
    public ValidatorsJson()
    {
    }
}
