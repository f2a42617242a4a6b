/*
 * A JsonBase record for validators that adds no members of its own.
 */
using UniversalMigrator.JsonProcessing;
using UniversalMigrator.Parsing.Json;

namespace UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts;

public record ValidatorsJson : JsonBase
{
}
