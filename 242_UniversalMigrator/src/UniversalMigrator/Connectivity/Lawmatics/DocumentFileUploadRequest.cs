/*
 * Input for DocumentFileEndpoint.UploadAsync: the parent entity, the file name, a stream factory
 * and the folder path components.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
	public record DocumentFileUploadRequest : DisplayRecord
	{
		public required JsonType Parent_Type { get; init; }
		
		public required string Parent_Id { get; init; }
		
		public required string Name { get; init; }
		
		public required Func<Stream> GetStream { get; init; }
		
		public required ImmutableArray<string> FolderPath { get; init; }
	}
}
