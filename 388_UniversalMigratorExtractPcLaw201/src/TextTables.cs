// The text of this table is not in this repository: the query and column names of the contact
// reader. Each constant gives its own name.
namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

internal partial record Contact
{
	private const string ListCommand = nameof(ListCommand);
	private const string IdColumn = nameof(IdColumn);
	private const string StatusColumn = nameof(StatusColumn);
	private const string PersonIdColumn = nameof(PersonIdColumn);
	private const string DisplayNameColumn = nameof(DisplayNameColumn);
	private const string CompanyNameColumn = nameof(CompanyNameColumn);
	private const string IsCompanyColumn = nameof(IsCompanyColumn);
	private const string NotesColumn = nameof(NotesColumn);
}
