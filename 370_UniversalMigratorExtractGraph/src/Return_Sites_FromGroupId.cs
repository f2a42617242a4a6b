/*
 * Empty record deriving from ActivateEngineOption, with no fields or methods.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Sites_FromGroupId : ActivateEngineOption
{ }
