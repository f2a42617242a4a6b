/*
 * Lists column value kinds; Unknown comes first, so it is the default value.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

enum ColumnDefinitionType
{
	Unknown,
	Boolean,
	Date,
	Decimal,
	Double,
	Memo,
	String,
}
