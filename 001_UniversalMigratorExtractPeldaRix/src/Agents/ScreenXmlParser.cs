/*
 * Reads screen XML into a ScreenXml. Each node the //page query returns becomes a ScreenXmlPage,
 * and each node the //column query returns becomes a ScreenXmlColumn, with both lists kept in
 * query order. Values come from a child element's text, with empty strings or 0 when that child is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Xml;

using Tables = UniversalMigrator.Storage.Tables;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal static class ScreenXmlParser
{
    public static ScreenXml Parse(string Input)
    {
        var Document = new System.Xml.XmlDocument();
        // Malformed input makes LoadXml throw XmlException, so no partial result is returned.
        Document.LoadXml(Input);

        var Pages = new List<ScreenXmlPage>();
        var Columns = new List<ScreenXmlColumn>();

        foreach (var PageNode in Document.SelectXmlNodes("//page"))
        {
            var PageNodeName = PageNode.Name;

            // The names are relative to the page, so only direct child elements are read and the
            // first match wins.
            var PageSubject = PageNode.SelectSingleNode("memberSubject")?.InnerText ?? String.Empty;
            var PageDescription = PageNode.SelectSingleNode("memberDescription")?.InnerText ?? String.Empty;

            var PageClass = PageNode.SelectSingleNode("className")?.InnerText ?? String.Empty;

            var PageDataWindowScript1 = PageNode.SelectSingleNode("script1")?.InnerText ?? String.Empty;
            var PageDataWindowScript2 = PageNode.SelectSingleNode("script2")?.InnerText ?? String.Empty;

            // A displayOrder of "3" gives 3; a missing node or text like "abc" gives 0.
            var PageDisplayOrder = PageNode.SelectSingleNode("displayOrder")?.InnerText.Parse().AsLong().TryGetValue() ?? 0;

            var PageTableName = PageNode.SelectSingleNode("tableName")?.InnerText ?? String.Empty;

            // Visibility compares the child's text, as a RegionalizedString, against the profile
            // page definitions' visible value.
            var PageVisible = (PageNode.SelectSingleNode("visible")?.InnerText ?? String.Empty).AsText().Equals(Tables.ProfilePageDefinitions.Visible);

            var Page = new ScreenXmlPage
            {
                NodeName = PageNodeName,

                Subject = PageSubject,
                Description = PageDescription,

                Class = PageClass,

                DataWindowScript1 = PageDataWindowScript1,
                DataWindowScript2 = PageDataWindowScript2,

                DisplayOrder = PageDisplayOrder,

                TableName = PageTableName,

                Visible = PageVisible
            };

            Pages.Add(Page);
        }

        // Columns are gathered across the whole document, separately from pages, so the page that
        // held a column is not kept.
        foreach (var ColumnNode in Document.SelectXmlNodes("//column"))
        {
            var ColumnNodeName = ColumnNode.Name;

            var ColumnSubject = ColumnNode.SelectSingleNode("labelSubject")?.InnerText ?? String.Empty;

            var Column = new ScreenXmlColumn
            {
                NodeName = ColumnNodeName,

                Subject = ColumnSubject
            };

            Columns.Add(Column);
        }

        return new ScreenXml
        {
            Columns = Columns.ToImmutableArray(),
            Pages = Pages.ToImmutableArray()
        };
    }
}
