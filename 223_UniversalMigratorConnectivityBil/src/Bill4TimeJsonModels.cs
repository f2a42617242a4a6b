namespace UniversalMigrator.Connectivity.Bill4Time
{
	/// <summary>
	/// The type of entity a document content belongs to.
	/// </summary>
	public enum DocumentContentJsonType
	{
		/// <summary>
		/// Another, unknown, type.
		/// </summary>
		Unknown,

		/// <summary>
		/// A firm.
		/// </summary>
		Firm,

		/// <summary>
		/// A client.
		/// </summary>
		Client,

		/// <summary>
		/// A project.
		/// </summary>
		Project,

		/// <summary>
		/// A folder.
		/// </summary>
		Folder,

		/// <summary>
		/// A file.
		/// </summary>
		File,

		/// <summary>
		/// The root of the document tree, above the firm's, the clients' and the matters' folders;
		/// the document agent names these three kinds.
		/// </summary>
		RootFolder,

		/// <summary>
		/// The documents of a client.
		/// </summary>
		Comment,

		/// <summary>
		/// The documents of a matter.
		/// </summary>
		Matter
	}

	/// <summary>
	/// The priority string of a task entry.
	/// </summary>
	public enum TaskEntryJsonPriority
	{
		/// <summary>
		/// Another, unknown, priority.
		/// </summary>
		Unknown,

		/// <summary>
		/// A high priority.
		/// </summary>
		High,

		/// <summary>
		/// A medium priority.
		/// </summary>
		Medium,

		/// <summary>
		/// A normal priority.
		/// </summary>
		Normal,

		/// <summary>
		/// A low priority.
		/// </summary>
		Low
	}
}
