using System.Runtime.Loader;

namespace System.Reflection.AssemblyResolvers;

/// <summary>
/// Resolves assemblies that the default load context cannot find from the folder of the entry
/// assembly, as "&lt;name&gt;.dll".
/// </summary>
public static class EntryFolder
{
	private static int Enabled;

	/// <summary>
	/// Turns the resolution on for the process; later calls change nothing.
	/// </summary>
	public static void Enable()
	{
		if (Interlocked.Exchange(ref Enabled, 1) == 0)
		{
			AssemblyLoadContext.Default.Resolving += Resolve;
		}
	}

	private static Assembly? Resolve(AssemblyLoadContext Context, AssemblyName Name)
	{
		Assembly? Ret = null;
		var Folder = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location) is { Length: > 0 } EntryPath ? EntryPath : AppContext.BaseDirectory;
		var FullPath = Path.Combine(Folder, Name.Name + ".dll");
		if (Name.Name.IsNotBlank() && File.Exists(FullPath))
		{
			Ret = Context.LoadFromAssemblyPath(FullPath);
		}
		return Ret;
	}
}
