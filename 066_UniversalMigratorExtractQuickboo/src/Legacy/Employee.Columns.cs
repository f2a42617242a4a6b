using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

partial record Employee
{
	/// <summary>
	/// The select list of the numbered custom address columns, a name and a value column for each
	/// slot from 1 to <paramref name="Count"/>, in slot order.
	/// </summary>
	static string GetCustomFieldColumns(int Count)
		=> string.Join(",\n", Enumerable.Range(1, Count)
			.SelectMany(x => new[] { $"{CustomAddressField.SqlFieldName}{x}", $"{CustomAddressField.SqlFieldValue}{x}" }));
}
