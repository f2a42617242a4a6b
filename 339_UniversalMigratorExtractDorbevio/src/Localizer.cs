/*
 * Maps four agent types to plain-English names through the CreateFriendlyTypeNames override,
 * building a new dictionary on each call.
 */
using UniversalMigrator.Extract.Dorbevio.Agents;

namespace UniversalMigrator.Extract.Dorbevio;

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames()
	{
		// DocumentFileAgent2_ExternalDocuments has no entry of its own.
		return new Dictionary<Type, string>()
			{
				{ typeof(DocumentCategoryAgent), "Document categories" },
				{ typeof(DocumentFileAgent2_DocumentFiles), "Document files and external documents" },
				{ typeof(MatterAgent), "Matters" },
				{ typeof(UserAgent), "Users" }
			};
	}
}
