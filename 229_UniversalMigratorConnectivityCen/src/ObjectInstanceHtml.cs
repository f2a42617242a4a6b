/*
 * Carries an object instance's HTML as raw text and as a parsed document, together with the
 * related entities it schedules.
 */
using System.Collections.Immutable;
using HtmlAgilityPack;
using static a;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ObjectInstanceHtml : DisplayRecord
{
	public required string Html { get; init; }

	public required HtmlDocument Document { get; init; }

	public required ImmutableArray<RelatedEntityHtml> Scheduled { get; init; }
}
