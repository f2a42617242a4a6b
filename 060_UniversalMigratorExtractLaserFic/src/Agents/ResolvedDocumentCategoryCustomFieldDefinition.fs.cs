/*
 * Picks the custom field definition used for document categories. It takes the first cached
 * definition whose name text matches one of five document profile or metadata labels, or null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Extract.LaserFiche;
using UniversalMigrator.Extract.LaserFiche.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class ResolvedDocumentCategoryCustomFieldDefinition : AsyncValue<CustomFieldDefinition>
	{
		public required CustomFieldDefinitionCache Cache
		{
			protected get;
			init;
		}

		protected override async Task<CustomFieldDefinition> GetValueAsync()
		{
			// Only Preset kinds qualify here, unlike the client and matter resolvers. A matching
			// name on a Text field still yields null.
			return Cache.Values.Where((CustomFieldDefinition x) => StringExtensions_Text.AsText(x.Name).Contains(new string[5] { "Document Profile", "Document Meta Data", "Document Metadata", "Document Profiles", "Document Meta Datas" }) && x.Kind == CustomFieldDefinitionKind.Preset).ToList().FirstOrDefault();
		}
	}
}
