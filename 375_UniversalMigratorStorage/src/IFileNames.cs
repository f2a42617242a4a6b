/*
 * Builds file names and Unix-style paths for document files. PathFileNameAndExtension splits the
 * folder path into its names and appends the name built by FileNameAndExtension. It then joins
 * everything with JoinPathUnix. FileNameAndExtension joins name and extension with a dot and can
 * shorten the name to fit a length limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static System.StringExtensions_Join;
using static System.StringExtensions_NullAndEmpty;
using static UniversalMigrator.Storage.FolderNames;

namespace UniversalMigrator.Storage
{
	public static class IFileNames
	{
		// DocumentFilePacket.PathFileNameAndExtension
		public static string PathFileNameAndExtension
		(this DocumentFilePacket This)
		{
			List<string> PathParts = [];
			
			// SplitFolderName drops empty entries, so the root folder adds no parts and separators
			// are not doubled.
			PathParts.Add(This.Folder.SplitFolderName());

			PathParts.Add(This.File.FileNameAndExtension());

			var Result = PathParts.JoinPathUnix();
			return Result;
		}

		/// <summary>
		/// This is used to reconstitute paths, or to sanitize File Names
		/// </summary>
		/// <returns>A complete File Name that excludes folder path</returns>
		public static string FileNameAndExtension
		(this IFileName This, int? MaxLength = null)
		=> FileNameAndExtension(This.FileName, This.FileNameExtension, MaxLength: MaxLength)
		;
		// DocumentFilePacket.FileNameAndExtension
		public static string FileNameAndExtension
		(
			string? FileName
		, string? Extension
		, int?    MaxLength = null
		)
		{
			var FileName_2 = FileName;
			var Extension_2 = Extension;

			string? Result = null;

			// Loops until a result is set. A name that is too long is cut once by the excess, and
			// the next pass rebuilds and returns it. With MaxLength 8, "report" and "pdf" make
			// "report.pdf" (10), the name is cut by 2 to "repo", and the result is "repo.pdf".
			while (Result == null)
			{
				var x = new[] { FileName_2, Extension_2 }
					.WhereIsNotBlank().Join(Char.DOT);

				if (MaxLength is not null)
				{
					var Max = MaxLength.GetValueOrDefault();

					if (Max < x.Length)
					{
						var Unallocated = x.Length - Max;
						// When the excess is at least as long as the given name, no cut is tried
						// and the over-long text is returned as is.
						if (Unallocated < FileName.Length)
						{
							FileName_2 = FileName_2[..^Unallocated];
						}
						else
						{
							Result = x;
						}
					}
					else
					{
						Result = x;
					}
				}
				else
				{
					Result = x;
				}
			}

			return Result;
		}
	}
}
