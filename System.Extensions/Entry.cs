namespace System;

/// <summary>
/// Where the running program lives: the process's file and the entry assembly's file.
/// </summary>
public static class Entry
{
	/// <summary>
	/// The running process's executable; blank when it is not known.
	/// </summary>
	public static EntryPath Process { get; } = new(Environment.ProcessPath ?? "");

	/// <summary>
	/// The entry assembly's file; blank when it is not known.
	/// </summary>
	public static EntryPath Location { get; } = new(Reflection.Assembly.GetEntryAssembly()?.Location ?? "");
}
