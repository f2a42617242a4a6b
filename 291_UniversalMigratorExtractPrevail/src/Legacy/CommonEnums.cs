/*
 * Enums that sort legacy records into kinds, such as custom field parents and value types, item
 * types, ledger entries and extra contact addresses. In each enum, Unknown is the first member and
 * implicitly equals zero, so any unset or default value reads as Unknown.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal enum CustomFieldDefinitionParentType
{
	Unknown,
	Contact = 1,
	Matter = 2,
}

internal enum CustomFieldDefinitionType
{
	Unknown,
	Text = 1,
	Memo = 2,
	CaseNumber = 3,
	Date = 4,
	Time = 5,
	Logical = 6,
	Number = 7,
}

internal enum ItemTypeType
{
	Unknown,
	Subject = 1,
	TimeActivityTemplate = 2,
	ExpenseActivityTemplate = 3,
	FeeActivityTemplate = 4,
	MatterStage = 5,
}

internal enum LedgerType
{
	Unknown,
	TimeEntry = 1,
	FeeEntry = 2,
	CostEntry = 3,
}

internal enum ContactExtraAddressType
{
	Unknown,
	Email = 1,
	Phone = 2,
	Web = 3,
}
