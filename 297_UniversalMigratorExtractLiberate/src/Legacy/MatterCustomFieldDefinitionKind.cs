/*
 * Codes matter custom field types; codes 4 to 6 are all text, differing only by letter case.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum MatterCustomFieldDefinitionKind
{
	Unknown = 0,
	Date = 1,
	Formula = 2,
	Number = 3,
	Text_AnyCase = 4,
	Text_UpperCase = 5,
	Text_TitleCase = 6,
	Time = 7,
	Picklist = 8,
	Integer = 9,
}
