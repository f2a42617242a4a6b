namespace UniversalMigrator.Connectivity.Bill4Time
{
	/// <summary>
	/// Represents the status of an object in Bill4Time.
	/// </summary>
	public enum ActiveStatus
	{
		/// <summary>
		/// Another, unknown, enum value.
		/// </summary>
		Unknown,

		/// <summary>
		/// The object is still available for use.
		/// </summary>
		Active,

		/// <summary>
		/// The object will be deleted in the future.
		/// </summary>
		Disabled,

		/// <summary>
		/// The object has been deleted.
		/// </summary>
		Deleted
	}
}
