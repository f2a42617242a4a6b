/*
 * Holds the state for one document file during extraction: user, matter, folder and object paths,
 * content and parent, plus an API client kept out of JSON output. WithError turns a failure into a
 * copy of the context whose Content is the exception.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Egnyte;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Extract.Egnyte.Agents;


internal record DocumentFileContext : DisplayRecord
{
	required public UserJson User { get; init; }
	required public long UserId { get; init; }
	required public ProjectJson Matter { get; init; }
	required public ImmutableArray<string> FolderPath { get; init; }
	required public ImmutableArray<object> ObjectPath { get; init; }

	required public object Content { get; init; }
	required public object Parent { get; init; }

	[JsonIgnore]
	public ApiClient ApiClient { get; init; }

	public DocumentFileContext(ApiClient ApiClient) : base()
	{
		this.ApiClient = ApiClient;
	}

	/// <summary>
	/// The debugger text shows the runtime type name of Content, then the folder path joined into a
	/// single path.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type
			.Add(Content?.GetType()?.GetFriendlyName())
			.Data.Add(((IEnumerable<string>)FolderPath).JoinPath())
			;
}
internal static class DocumentFileContextExtensions
{
	/// <summary>
	/// A null Error gives null, so callers can pass an optional error straight through; otherwise
	/// only Content is replaced.
	/// </summary>
	public static DocumentFileContext? WithError(this DocumentFileContext This, Exception? Error)
		=> Error is not null ? This with { Content = Error } : null;
}
