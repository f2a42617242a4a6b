/*
 * Another member-less ActivateEngineOption record whose type is its only content.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;

public record class Return_Users_FromMe : ActivateEngineOption
{ }
