/*
 * Gives the LawLogix extractor's agents readable output names. Each agent type maps to its label,
 * and a fresh dictionary is built per call. Listing a type twice throws when the collection
 * initializer adds it.
 */
using UniversalMigrator.Extract.LawLogix.Agents;

namespace UniversalMigrator.Extract.LawLogix;

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames()
	{
		return new Dictionary<Type, string>()
			{
				{ typeof(ClientAgent), "Clients" },
				{ typeof(AddressPhoneAgent), "Phone numbers" },
				{ typeof(AddressPostalAgent), "Postal addresses" },
				{ typeof(PracticeAreaAgent), "Practice areas" },
				{ typeof(ProcessAgent), "Matter custom field presets" },
				{ typeof(MatterAgent), "Matters" },
				{ typeof(MatterNoteAgent), "Matter notes" },
				{ typeof(DocumentCategoryAgent), "Document categories" },
				{ typeof(DocumentFileAgent), "Documents and notes" },
				{ typeof(TaskEntryAgent), "Tasks" },
			};
	}
}
