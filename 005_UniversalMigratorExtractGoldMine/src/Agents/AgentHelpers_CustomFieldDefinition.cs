/*
 * Resolves custom field names to definitions for one parent type by matching each name against
 * view labels and definition visible names, then scoring each definition by whether its column was
 * hit. The batch method runs the single lookup per name and drops names that resolve to nothing.
 */
using System.Extensions;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoldMine.Agents;

static partial class AgentHelpers
{
	public static IEnumerable<GetCustomFieldDefinitionResult> GetCustomFieldDefinitions(IEnumerable<string> Names, CustomFieldParentType ParentType, IEnumerable<CustomFieldView> Views, IEnumerable<CustomFieldDefinition> Definitions)
	{
		return Names.EmptyIfNull()
					.Select(x => new
					{
						Value=GetCustomFieldDefinition(x, ParentType, Views, Definitions),
					})
					.Select(v => v.Value)
					.WhereIsNotNull()
					.ToList();
	}

	public static GetCustomFieldDefinitionResult GetCustomFieldDefinition(string Name, CustomFieldParentType ParentType, IEnumerable<CustomFieldView> Views, IEnumerable<CustomFieldDefinition> Definitions)
	{
		GetCustomFieldDefinitionResult itemResult=default;

		// Only entries with the same parent type and a non-blank column count; their columns form
		// the case-insensitive sets used for scoring.
		var viewMatches = Views.Where(x => x.ParentType == ParentType
															&& x.Label.AsText().Equals(Name)
															&& x.Column.IsNotBlank()
												)
												.ToList();
		var definitionMatches = Definitions.Where(x => x.ParentType == ParentType
															&& x.VisibleName.AsText().Equals(Name)
															&& x.Column.IsNotBlank()
												)
												.ToList();

		var viewColumns = viewMatches.Select(x => x.Column).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
		var definitionColumns = definitionMatches.Select(x => x.Column).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
		// A column found through a view label scores 10 and one found through a visible name
		// scores 1, so view matches win. For example, a definition hit only by a view scores 10
		// and beats one hit only by its visible name, which scores 1, while a definition hit both
		// ways scores 11. Definitions scoring 0 are dropped, so with no hits the result stays
		// null.
		var definition = Definitions.Where(x => x.ParentType == ParentType)
									.Select(x => new
									{
										x,
										HasView=viewColumns.Contains(x.Column),
									})
									.Select(v => new
									{
										v,
										HasDef=definitionColumns.Contains(v.x.Column),
									})
									.Select(v => new
									{
										v,
										Points=(v.v.HasView ? 10 : 0) + (v.HasDef ? 1 : 0),
									})
									.Where(v => v.Points > 0)
									.OrderByDescending(v => v.Points)
									.Select(v => v.v.v.x)
									.ToList()
									.FirstOrDefault();

		if (definition is not null)
		{
			itemResult=new GetCustomFieldDefinitionResult(Name, definition);
		}

		return itemResult;
	}
}
