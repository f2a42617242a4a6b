namespace UniversalMigrator.Extract.WelnoVo.Legacy
{
	/// <summary>
    /// Type of bank account for an agency.
    /// </summary>
    internal enum BankAccountType
    {
        /// <summary>
        /// Zero is the default for an unset enum field, so records with no mapped type read as
        /// Unknown.
        /// </summary>
        Unknown = 0,
        Operating,
        Trust,
    }

	/// <summary>
	/// Determines the type of phone number.
	/// </summary>
	internal enum PhoneType
	{
		/// <summary>
		/// Later members take implicit values, so inserting one shifts the numbers of those after
		/// it.
		/// </summary>
		Unknown = 0,
		Work,
		Home,
		Mobile,
		Fax
	}


	/// <summary>
	/// Kind of user account.
	/// </summary>
	internal enum UserKind
	{
		Unknown = 0,
		User,
		Group
	}
}
