/*
 * Empty option records that request project creation or deletion.
 */
using UniversalMigrator.Agents;



namespace UniversalMigrator.Common.Agents;

public record Project_Create : ActivateEngineOption;

public record Project_Delete : ActivateEngineOption;
