/*
 * Points the shared Logger at a timestamped log file in the diagnostic cache folder, or switches
 * logging off when no folder resolves, then runs the base agent. Its item source and its converter
 * both yield nothing, so the agent's only effect is this logger setup before the base run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using IronSoftware;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	internal class DiagnosticsAgent : Agent<object, Include_Any>
	{
		public required Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { protected get; init; }

		protected override IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] System.Threading.CancellationToken Token)
		{
			var safe_time = DateTimeOffset.Now.Format().AsSortableStandard();
			var file_name = ((string[])["Log", $"{safe_time}.txt"]).WhereIsNotBlank().JoinSeparator(1).SafeFileName();
			var folder_path = this.Include_DiagnosticContent_CachePath.TryJoinPath(null);

			// A null folder makes the file path null too, which sends control to the branch that
			// turns logging off.
			var file_path = folder_path is null ? null : Include_DiagnosticContent_CachePath.TryJoinPath([file_name]);
			if (file_path is not null)
			{
				var directory_created = false;
				try
				{
					Directory.CreateDirectory(folder_path);
					directory_created = true;
				}
				catch (System.Exception e)
				{
					e.Ignore();
				}

				// If creating the folder throws, the exception is dropped and Logger keeps
				// whatever mode and path it already had.
				if (directory_created)
				{
					Logger.LoggingMode = Logger.LoggingModes.All;
					Logger.LogFilePath = file_path;
				}
			}
			else
			{
				Logger.LoggingMode = Logger.LoggingModes.None;
				Logger.LogFilePath = "";
			}

			return base.InvokeInternalAsync(Token);
		}

		protected override IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
		{
			return EnumeratorAsync();

			async IAsyncEnumerable<object> EnumeratorAsync()
			{
				yield break;
			}
		}

		protected override IAsyncEnumerable<object> GetItemsAsync(System.Threading.CancellationToken Token)
		{
			return EnumeratorAsync();

			async IAsyncEnumerable<object> EnumeratorAsync()
			{
				yield break;
			}
		}
	}
}
