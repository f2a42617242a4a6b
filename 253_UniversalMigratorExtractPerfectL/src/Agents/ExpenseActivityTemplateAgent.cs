/*
 * Copies each cached expense activity template into a template frame when its include flag is on.
 * It maps display number, subject, unit name and unit price.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Contracts;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Extract.PerfectLaw.Query;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplate, Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
    public required ExpenseActivityTemplateCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
    {
        // A template with no id falls back to the shared DefaultId, so every such template gets
        // the same id.
        string Id = Input.Id ?? ExpenseActivityTemplate.DefaultId;

        if (FlagOptions.IsEnabled(Include_ExpenseActivityTemplate, false))
        {
            ExpenseActivityTemplateFrame ExpenseActivityTemplate = new();
            ExpenseActivityTemplate.Original.Id = Id;
            ExpenseActivityTemplate.Original.ReferenceCode = Input.DisplayNumber;
            ExpenseActivityTemplate.Original.Subject = Input.Subject;
            ExpenseActivityTemplate.Original.Unit.Kind = Input.UnitName;
            // A missing unit price becomes a rate of zero.
            ExpenseActivityTemplate.Original.Unit.Rate = Input.UnitPrice ?? 0m;
            yield return ExpenseActivityTemplate.Create();
        }
    }

    /// <summary>
    /// Every template in the cache is an input, and the include flag is checked per item in
    /// ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<ExpenseActivityTemplate> GetItemsAsync(CancellationToken Token) => Cache;
}
