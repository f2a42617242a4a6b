namespace UniversalMigrator.Storage
{
	public class DocumentFilePacket
		: DocumentContentPacket
	{
		public FileNameMember File { get; set; } = new();
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Shows the file name with the relative folder path after it.
			return (base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.PathFileNameAndExtension())
				.Postfix.Add(Folder.RelativePath));
		}
	}
}
