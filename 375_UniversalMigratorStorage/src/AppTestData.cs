using System.Reflection;
using System.Security.Cryptography;

namespace UniversalMigrator.Storage;

/// <summary>
/// Facts about the running program that the store writes into a new database.
/// </summary>
internal static class AppTestData
{
	/// <summary>
	/// When this assembly was built, as written in its assembly info.
	/// </summary>
	public static string AssemblyBuildDate => InternalAssemblyInfo.AssemblyBuildDateString;

	/// <summary>
	/// The product name of the entry assembly; blank when it has none.
	/// </summary>
	public static string AssemblyProductName { get; } = System.Reflection.Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? "";

	/// <summary>
	/// The MD5 hash of the entry assembly's file, in hex; blank when the file cannot be read.
	/// </summary>
	public static string AssemblyMD5 { get; } = GetAssemblyMD5();

	private static string GetAssemblyMD5()
	{
		try
		{
			return Convert.ToHexString(MD5.HashData(File.ReadAllBytes(Entry.Location.FullPath)));
		}
		catch (Exception)
		{
			return "";
		}
	}
}
