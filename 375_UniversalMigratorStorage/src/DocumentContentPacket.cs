namespace UniversalMigrator.Storage
{
	public abstract class DocumentContentPacket
		: PolymorphicPacket, 
		IDate
	{
		public FolderMember Folder { get; set; } = new();
		public DocumentCategoryPacketId DocumentCategory { get; set; } = new();
		public DateTimeOffset? Date { get; set; }
		/// <summary>
		/// The folder under the content path that holds the downloaded contents; its text is not in
		/// this repository, so it gives its own name.
		/// </summary>
		public const string ContentRoot = nameof(ContentRoot);
		/// <summary>
		/// Numeric ids are hashed from their decimal text, so id 42 and string "42" map to the same
		/// folders.
		/// </summary>
		public static List<string> FolderizeId(long Id)
		{
			return FolderizeInternal($"{Id}");
		}
		public static List<string> FolderizeId(string? Id)
		{
			return FolderizeInternal(Id ?? FrameGlobal.EmptyString);
		}
		/// <summary>
		/// Spreads files over four nested folder levels taken from the first eight hex digits of
		/// the UTF-8 SHA-256 of the id; a null id is treated as an empty string.
		/// </summary>
		private static List<string> FolderizeInternal(string Id)
		{
			var Hash = System.Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(Id)));
			return new() { Hash.Substring(0, 2), Hash.Substring(2, 2), Hash.Substring(4, 2), Hash.Substring(6, 2) };
		}
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return (base.GetDebuggerDisplayBuilder(Builder));
		}
	}
}
