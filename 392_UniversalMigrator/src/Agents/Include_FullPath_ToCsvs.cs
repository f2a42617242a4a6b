/*
 * An extension method that creates an empty CSV of TCsv rows at an option's CSV path when no file
 * exists there yet. It returns that path only when it wrote the file.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Autofac;


using CsvHelper;
using Framework;
using Framework.Errors;

namespace UniversalMigrator.Agents
{
	public static class Include_FullPath_ToCsvs
	{
		/// <summary>
		/// Returns null when This is null, the path is null, or a file already exists there. The
		/// empty CSV is written to a temporary file and then moved to FullPath, and any exception
		/// is rethrown to the caller.
		/// </summary>
		public static string InitializeCsv<TCsv>(this Include_FullPath_ToCsv This)
		{
			string Value = null;

			try
			{

				var FullPath = This?.GetCsvPath();
				if (FullPath != null && !System.IO.File.Exists(FullPath))
				{
					using (var TemporaryFile = System.IO.TemporaryFile.Create())
					{
						CsvHelper.Write.ToFile(TemporaryFile.FullPath, Array.Empty<TCsv>());
						System.IO.File2.Move(TemporaryFile.FullPath, FullPath, true, true);
						Value = FullPath;
					}
				}
			}
			catch (Exception CaughtExceptionValue)
			{
				CaughtExceptionValue.Ignore();
				throw;
			}

			return Value;
		}
	}
	
}
