/*
 * A project action record whose ShowMessage or RunScript property holds the action's settings. Its
 * debugger display lists the names of whichever of them are set.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;

using Framework.Compilation;
using Framework.Text; 
using UniversalMigrator.Engine;
using Framework.Console;
using Framework.Serialization;

using Framework.Storage;
using Framework.Serialization.Json.Extensions;
using static System.Net.WebRequestMethods;
using CsvHelper.Configuration;
using UniversalMigrator.Options;

namespace UniversalMigrator.Projects
{
    public record ProjectActionJson
		: 
		DisplayRecord
	{
		public ShowMessageActionJson	ShowMessage		{ get; init; }
		public RunScriptActionJson		RunScript		{ get; init; }

		/// <summary>
		/// CallerArgumentExpression fills Name with the argument's source text. So
		/// GetNameIfNotNull(ShowMessage) yields "ShowMessage" when the value is non-null and null
		/// otherwise.
		/// </summary>
		static string? GetNameIfNotNull(object? Input, [CallerArgumentExpression(nameof(Input))] string? Name = null)
		{
			string? Result = null;
			if (Input is not null)
			{
				Result = Name;
			}
			return Result;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Unset properties give null entries, and OfType drops any nulls that remain, so with
			// neither set the array is empty.
			var NamesConfigured = new[]
			{
				GetNameIfNotNull(ShowMessage),
				GetNameIfNotNull(RunScript),
			}
			.WhereIsNotBlank()
			.OfType<object?>()
			.ToArray();

			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(NamesConfigured);
		}
	}
}
