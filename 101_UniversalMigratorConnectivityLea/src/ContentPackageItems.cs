/*
 * Builds content items from bytes, a temporary file or a path, turning a missing name into "" and
 * a missing type into the enum default before choosing the concrete record.
 */
using System;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public static class ContentPackageItems
	{
		/// <summary>
		/// The bytes are written to a new temporary file and passed to the TemporaryFile overload,
		/// so the returned item reads from disk, not from the array.
		/// </summary>
		public static ContentPackageItem Create(Byte[] Content, String? Name = null, SyncDataType? Type = default)
		{
			var Temporary = System.IO.TemporaryFile.Create();
			System.IO.File.WriteAllBytes(Temporary.FullPath, Content);
			return Create(Temporary, Name, Type);
		}
		public static ContentPackageItem Create_Old(Byte[] Content, String? Name = null, SyncDataType? Type = default)
		{
			(var RealName, var RealType) = GetNameAndType(Name, Type);
			return new MemoryContentPackageItem
			{
				Content = Content,
				Name = RealName,
				Type = RealType,
			};
		}
		public static ContentPackageItem Create(System.IO.TemporaryFile Content, String? Name = null, SyncDataType? Type = default)
		{
			(var RealName, var RealType) = GetNameAndType(Name, Type);
			return new TemporaryContentPackageItem(Content, RealName, RealType);
		}
		/// <summary>
		/// Only the path is stored; the file is opened, and any missing-file error is raised, when
		/// OpenRead is called.
		/// </summary>
		public static ContentPackageItem Create(String ContentPath, String? Name = null, SyncDataType? Type = default)
		{
			(var RealName, var RealType) = GetNameAndType(Name, Type);
			return new FileContentPackageItem
			{
				Content = ContentPath,
				Name = RealName,
				Type = RealType,
			};
		}
		private static (String Name, SyncDataType Type) GetNameAndType(String? Name, SyncDataType? Type) => (Name ?? "", Type ?? default);
	}
}
