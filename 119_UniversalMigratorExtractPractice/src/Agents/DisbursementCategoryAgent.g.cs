using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class DisbursementCategoryAgent : Agent<
    DisbursementCategory,
    Include_Any>
{
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DisbursementCategory Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id.GetDisbursementCategoryId();
        var Status = GetPacketStatus(Input.IsDeleted);

        if (Include_ExpenseActivityTemplate.IsEnabled())
        {
            yield return new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone),
                        By = GetUserId_ByUserName(Input.Created_By_UserName).FromUser(),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone),
                        By = GetUserId_ByUserName(Input.Updated_By_UserName).FromUser(),
                    },
                },
            }.Create();
        }
    }
}
