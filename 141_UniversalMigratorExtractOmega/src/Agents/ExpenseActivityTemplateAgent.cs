/*
 * Copies a legacy expense activity template into a template packet when the template include is
 * enabled. Otherwise it yields nothing. The packet keeps the legacy Id as it is, so expense
 * packets that carry ExpenseActivityTemplateId can point to it directly.
 */
namespace UniversalMigrator.Extract.Omega.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

internal class ExpenseActivityTemplateAgent
    : Agent<ExpenseActivityTemplate, Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
    /// <summary>
    /// Yields at most one packet per input, with only the id, reference code and description
    /// copied.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ExpenseActivityTemplate Input,
        QueryExtractorInputContext InputContext)
    {
        var ExpenseActivityTemplateId = Input.Id;
        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            yield return new Frame<ExpenseActivityTemplatePacket>(
                Original: new()
                {
                    Id = ExpenseActivityTemplateId,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                }
            ).Create();
        }
    }
}
