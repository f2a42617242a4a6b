/*
 * Captures a snapshot of one file-system entry: its full path, the path segments relative to the
 * traversal start, its attributes and its UTC creation and last-write times. Create gathers these
 * through TryGetAttributes, which catches any exception and stores it in Error rather than
 * throwing. Note always starts as null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Enumeration;
using System.Collections.Immutable;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Folder;

public record TraverseFileSystemContext: DisplayRecord, IEquatable<TraverseFileSystemContext>
{
	public required String					FullPath		{get;init;}
	public required ImmutableList<String>	RelativePath	{get;init;}
	public required FileSystemAttributes	Attributes		{get;init;}
	public required DateTimeOffset			Created_At		{get;init;}
	public required DateTimeOffset			Updated_At		{get;init;}
	public required Exception				Error			{get;init;}
	public required String					Note			{get;init;}
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullPath); }
	public static TraverseFileSystemContext Create(String FullPath, ImmutableList<String> RelativePath)
	{
		// The success flag is discarded; callers detect failure through a non-null Error.
		TryGetAttributes(FullPath, out FileSystemAttributes Attributes, out DateTimeOffset CreatedAt, out DateTimeOffset UpdatedAt, out Exception Error);
		return new TraverseFileSystemContext
		{
			FullPath = FullPath,
			RelativePath = RelativePath,
			Attributes = Attributes,
			Created_At = CreatedAt,
			Updated_At = UpdatedAt,
			Error = Error,
			Note = null,
		};
	}
	/// <summary>
	/// Same as the full overload but discards both timestamps.
	/// </summary>
	private static Boolean TryGetAttributes(String InputPath, out FileSystemAttributes Attributes, out Exception Exception)
	{
		return TryGetAttributes(InputPath, out Attributes, out DateTimeOffset _, out DateTimeOffset _, out Exception);
	}
	private static Boolean TryGetAttributes(String InputPath, out FileSystemAttributes Attributes, out DateTimeOffset Created_At, out DateTimeOffset Updated_At, out Exception Exception)
	{
		Boolean Status = false;
		Attributes = 0;
		// Sentinel values stay in place for any timestamp whose read fails.
		Created_At = DateTimeOffsets.UnknownMin;
		Updated_At = DateTimeOffsets.UnknownMax;
		Exception = null;
		try
		{
			// Attributes derived from the path and from the name are combined with bitwise OR.
			Attributes |= FileSystem.GetAttributesFromPath(InputPath);
			Attributes |= FileSystem.GetAttributesFromName(InputPath);
			Created_At = File.GetCreationTimeUtc(InputPath);
			Updated_At = File.GetLastWriteTimeUtc(InputPath);
			Status = true;
		}
		catch(Exception Ex)
		{
			// If a timestamp read throws, attributes read before it are kept in the out value.
			Ex.Ignore();
			Exception = Ex;
		}
		return Status;
	}
}
