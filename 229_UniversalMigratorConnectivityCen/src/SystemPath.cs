namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// The service paths that the file system, invoice and object definition endpoints call, beside
/// the api/v1 paths the other endpoints write out.
/// </summary>
internal static class SystemPath
{
	internal static class API
	{
		internal static class Probe
		{
			internal static class FileSystem
			{
				public const string CreateFolder = "api/v1/filesystem/createfolder";
				public const string Upload = "api/v1/filesystem/upload";
				public const string Data = "api/v1/filesystem/data";
				public const string ObjectRoot = "api/v1/filesystem/objectroot";
			}

			internal static class Invoices
			{
				/// <summary>The invoice id is appended.</summary>
				public const string DataItem = "api/v1/invoices/";
			}

			internal static class ObjectDefinition
			{
				public const string Page = "api/v1/objectdefinitions/get";
			}
		}
	}
}

/// <summary>
/// Form field names of the file system calls.
/// </summary>
internal static class DataColumn
{
	public const string MediaType = "mediaType";
	public const string Path = "path";
	public const string Id = "id";
	public const string Upload = "upload";
	public const string ObjectTypeId = "objectTypeId";
	public const string ObjectInstanceId = "objectInstanceId";
}

/// <summary>
/// Media types the file system calls ask for.
/// </summary>
internal static class MediaType
{
	public const string ApplicationJson = "application/json";
	public const string Any = "*/*";
}
