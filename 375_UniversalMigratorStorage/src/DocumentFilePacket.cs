namespace UniversalMigrator.Storage
{
	public class DocumentFilePacket
		: DocumentContentPacket, IHasProperties
	{
		public FileNameMember File { get; set; } = new();
		/// <summary>
		/// Whether the source lists this entry as a folder rather than a file; null where it does not
		/// say.
		/// </summary>
		public bool? IsFolder { get; set; }
		/// <summary>
		/// The source's fields that the model has no member for (see <see cref="PacketProperties"/>).
		/// </summary>
		public string Properties { get => properties; set => properties = value ?? FrameGlobal.EmptyString; }
		private string properties = FrameGlobal.EmptyString;
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Shows the file name with the relative folder path after it.
			return (base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.PathFileNameAndExtension())
				.Postfix.Add(Folder.RelativePath));
		}
	}
}
