namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	/// <summary>
	/// The label a phone gets when its entity names none.
	/// </summary>
	internal enum PhoneLabel
	{
		Unknown,
	}
}
