/*
 * Picks the custom field definition used for matters. It takes the first cached definition named
 * like "Matter" or "Matters" whose kind is Preset or Text, or null when none qualifies.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Extract.LaserFiche;
using UniversalMigrator.Extract.LaserFiche.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class ResolvedMatterCustomFieldDefinition : AsyncValue<CustomFieldDefinition>
	{
		public required CustomFieldDefinitionCache Cache
		{
			protected get;
			init;
		}

		protected override async Task<CustomFieldDefinition> GetValueAsync()
		{
			return Cache.Values.Where((CustomFieldDefinition x) => StringExtensions_Text.AsText(x.Name).Contains(new string[2] { "Matter", "Matters" }) && (x.Kind == CustomFieldDefinitionKind.Preset || x.Kind == CustomFieldDefinitionKind.Text)).ToList().FirstOrDefault();
		}
	}
}
