/*
 * Parent type codes for custom field definitions; lowercase members 3 and 4 are distinct values.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
	public enum CustomFieldDefinitionJsonParentType
	{
		Unknown = 0,
		Contact = 1,
		Matter = 2,
		matterInfoFieldDef = 3,
		contactInfoFieldDef = 4
	}
}
