namespace UniversalMigrator.Storage
{
	public class DocumentFilePacket
		: DocumentContentPacket
	{
		public FileNameMember File { get; set; } = new();
		/// <summary>
		/// Whether the source lists this entry as a folder rather than a file; null where it does not
		/// say.
		/// </summary>
		public bool? IsFolder { get; set; }
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Shows the file name with the relative folder path after it.
			return (base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.PathFileNameAndExtension())
				.Postfix.Add(Folder.RelativePath));
		}
	}
}
