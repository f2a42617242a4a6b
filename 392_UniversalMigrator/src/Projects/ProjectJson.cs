/*
 * The root record of a project file, holding an optional list of actions. Its debugger display
 * adds the action count.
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
    public record ProjectJson
		: 
		DisplayRecord
	{
		/// <summary>
		/// Being a nullable ImmutableArray, Actions can be absent (null) or present but empty, and
		/// the two cases stay distinct.
		/// </summary>
		public ImmutableArray<ProjectActionJson>? Actions			{ get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.AddCount(Actions, nameof(Actions));
		}
	}
}
