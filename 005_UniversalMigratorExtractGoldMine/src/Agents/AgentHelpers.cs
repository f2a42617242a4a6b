/*
 * Builds the HTML and plain-text forms of content from its type tag, and defines the record that
 * pairs a requested custom field name with its resolved definition.
 */
using System.Extensions;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoldMine.Agents;

record GetCustomFieldDefinitionResult(string Name, CustomFieldDefinition Definition) : DisplayRecord
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}

static partial class AgentHelpers
{
	public static TextMember ContentText(string ContentString, string ContentType)
	{
		var contentHtml = "";
		var contentText = "";

		// Only the "Html" type keeps markup; any other type is treated as plain text with empty
		// HTML.
		if ( ContentType.AsText().Equals("Html") )
		{
			contentHtml = ContentString;
			contentText = HtmlAgilityPack.Convert.FromHtmlToTxt(ContentString);

		}
		else
		{
			contentHtml = "";
			contentText = ContentString;
		}
		// Content whose text is just "Variables:" is blanked in both forms.
		if( contentText.AsText().Equals("Variables:") )
		{
			contentHtml = "";
			contentText = "";
		}

		return new TextMember
		{
			Html = contentHtml,
			Text = contentText,
		};

	}
}
