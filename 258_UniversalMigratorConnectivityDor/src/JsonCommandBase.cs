/*
 * Command base that adds DateCreated and DateModified to the content built by CommandBase, passing
 * each through AddCustom after the base properties are in place.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Text.Json;
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public record JsonCommandBase : CommandBase
{
	public Optional<DateTimeOffset?> DateCreated { get; init; } = new();
	public Optional<DateTimeOffset?> DateModified { get; init; } = new();

	protected override ExpandoObject GetNextContent()
	{
		return base.GetNextContent().AddCustom(DateCreated, Texts.DateCreated).AddCustom(DateModified, Texts.DateModified);
	}
}
