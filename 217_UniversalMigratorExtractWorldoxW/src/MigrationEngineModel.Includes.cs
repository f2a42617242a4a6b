/*
 * Holds the Worldox extractor's include switches: the custom-value availability checks, the plain
 * include flags, and the getter/setter map for the "missing" record flags. It also builds display
 * names for custom definitions. CustomDefinitionName prefers a parenthesised name from the CSV
 * column and otherwise uses the header column with a trailing CODE removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Worldox.Wpf;

public partial class MigrationEngineModel : ExtractorDataModel
{
    /// <summary>
    /// A custom value can only be offered when the document file is included and its CSV column
    /// actually holds a value. The same rule repeats for columns 3 to 7.
    /// </summary>
    public bool Include_CustomValue2_Enabled => Include_DocumentFile_Enabled && DocumentFileCsv.Custom2.IsValuePresent;

    public bool Include_CustomValue3_Enabled => Include_DocumentFile_Enabled && DocumentFileCsv.Custom3.IsValuePresent;

    public bool Include_CustomValue4_Enabled => Include_DocumentFile_Enabled && DocumentFileCsv.Custom4.IsValuePresent;

    public bool Include_CustomValue5_Enabled => Include_DocumentFile_Enabled && DocumentFileCsv.Custom5.IsValuePresent;

    public bool Include_CustomValue6_Enabled => Include_DocumentFile_Enabled && DocumentFileCsv.Custom6.IsValuePresent;

    public bool Include_CustomValue7_Enabled => Include_DocumentFile_Enabled && DocumentFileCsv.Custom7.IsValuePresent;

    public bool Include_CustomDefinition1 { get; set; }

    public bool Include_CustomDefinition2 { get; set; }

    public bool Include_CustomDefinition3 { get; set; }

    public bool Include_CustomDefinition4 { get; set; }

    public bool Include_CustomDefinition5 { get; set; }

    public bool Include_CustomDefinition6 { get; set; }

    public bool Include_CustomDefinition7 { get; set; }

    public bool Include_CustomValue1 { get; set; }

    public bool Include_CustomValue2 { get; set; }

    public bool Include_CustomValue3 { get; set; }

    public bool Include_CustomValue4 { get; set; }

    public bool Include_CustomValue5 { get; set; }

    public bool Include_CustomValue6 { get; set; }

    public bool Include_CustomValue7 { get; set; }

    public bool Include_DocumentFile_Projects_Convert { get; set; }

    public bool Include_MissingContact { get; set; }

    public bool Include_MissingMatter { get; set; }

    public bool Include_MissingDocumentCategory { get; set; }

    public bool Include_MissingUser { get; set; }

    /// <summary>
    /// Pairs each "missing" flag's getter with its setter so the base class can read or set all of
    /// them together. The base class's own pairs are merged in after these entries.
    /// </summary>
    protected override Dictionary<Func<bool>, Action<bool>> Include_All_Properties()
    {
        Dictionary<Func<bool>, Action<bool>> properties = new Dictionary<Func<bool>, Action<bool>>
        {
            { () => Include_MissingContact, x => Include_MissingContact = x },
            { () => Include_MissingMatter, x => Include_MissingMatter = x },
            { () => Include_MissingDocumentCategory, x => Include_MissingDocumentCategory = x },
            { () => Include_MissingUser, x => Include_MissingUser = x },
            { () => Include_MissingCustomDefinitionPicklist1Options, x => Include_MissingCustomDefinitionPicklist1Options = x },
            { () => Include_MissingCustomDefinitionPicklist2Options, x => Include_MissingCustomDefinitionPicklist2Options = x },
            { () => Include_MissingCustomDefinitionPicklist3Options, x => Include_MissingCustomDefinitionPicklist3Options = x },
            { () => Include_MissingCustomDefinitionPicklist4Options, x => Include_MissingCustomDefinitionPicklist4Options = x },
            { () => Include_MissingCustomDefinitionPicklist5Options, x => Include_MissingCustomDefinitionPicklist5Options = x },
            { () => Include_MissingCustomDefinitionPicklist6Options, x => Include_MissingCustomDefinitionPicklist6Options = x },
            { () => Include_MissingCustomDefinitionPicklist7Options, x => Include_MissingCustomDefinitionPicklist7Options = x },
        };

        properties.Set(base.Include_All_Properties());

        return properties;
    }

    /// <summary>
    /// Because IgnorePatternWhitespace is set, the spaces in the pattern are ignored. The greedy
    /// leading part makes Value capture the text inside the last parentheses at the end. For
    /// example, "Client Name (CLNAME)" yields CLNAME, and "A (B) (C)" yields C.
    /// </summary>
    [GeneratedRegex(@"^ .* \( (?<Value>.*)    \)  $", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetDocumentRegex { get; }

    private static string CustomDefinitionName(string CsvColumn, string HeaderColumn)
    {
        CsvColumn = CsvColumn.Coalesce();
        HeaderColumn = HeaderColumn.Coalesce();

        // Yields the parenthesised part of the CSV text, if the whole text matches
        // GetDocumentRegex. Otherwise the CSV column is kept as given.
        string? csv_definition = CsvColumn.Parse().AsValues(GetDocumentRegex).GetValue().Coalesce();
        
        if (csv_definition.IsNotBlank())
        {
            CsvColumn = csv_definition;
        }

        // The check is case-sensitive, so only an upper-case suffix is removed. "MATTERCODE"
        // becomes MATTER, and "CLIENT CODE" becomes CLIENT after the trim.
        string params_suffix = "CODE";
        if (HeaderColumn.AsText().EndsWith(params_suffix))
        {
            string headerColumn_with_suffix = HeaderColumn;
            // A header that is exactly CODE becomes empty here. It is then dropped as blank below.
            HeaderColumn = headerColumn_with_suffix[..^params_suffix.Length].Trim();
        }

        // The CSV name is listed ahead of the header name, and blank candidates are filtered out
        // before Coalesce reduces the list to the returned string.
        return new string?[]
        {
            CsvColumn,
            HeaderColumn
        }
            .WhereIsNotBlank()
            .ToList()
            .WhereIsNotBlank()
            .Coalesce();
    }
}
