/*
 * Engine option record whose value is an immutable list of strings.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.GoldMine.Agents;

public record Include_ContactCustomFieldDefinitionNames
	: UniversalMigrator.Agents.EngineOption<ImmutableList<string>>;
