using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class EmployeeAgent : Agent<
    Employee,
    Include_Any>
{
    public required Include_User Include_User
    {
        protected get;
        init;
    }
    public required EntityCache Entities
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Employee Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id.GetEmployeeId();

        if (Include_User.IsEnabled())
        {
            string FirstName = "", MiddleName = "", LastName = "", FullName = "";
            if (Entities.ById.TryGetValue(Input.EntityId) is { } Entity)
            {
                FirstName = Entity.FirstName;
                MiddleName = Entity.MiddleName;
                LastName = Entity.LastName;
                FullName = Entity.NickName;
            }
            var Status = GetPacketStatus(Input.IsDeleted, Input.IsActive);
            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    FullName = FullName,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Title = Input.Title,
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
