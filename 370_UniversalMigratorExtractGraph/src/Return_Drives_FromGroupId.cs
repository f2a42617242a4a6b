/*
 * Empty option record that adds no members to its ActivateEngineOption base.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Drives_FromGroupId : ActivateEngineOption
{ }
