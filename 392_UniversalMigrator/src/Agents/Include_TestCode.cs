/*
 * Declares an ActivateEngineOption subtype with an empty body, adding nothing to its base.
 */
using UniversalMigrator.Storage;
namespace UniversalMigrator.Agents;

public record Include_TestCode : ActivateEngineOption
{
}
