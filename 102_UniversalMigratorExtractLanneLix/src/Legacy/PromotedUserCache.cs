/*
 * Merges the users from the lawyer and staff caches into one record per Id. A user found in both
 * is active if either entry is, and takes the longer non-blank name and email.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.LanneLix.Legacy;

internal class PromotedUserCache : AsyncDictionary<string, Legacy.User>
{
    public required LawyerUserCache Lawyers { protected get; init; }
    public required StaffUserCache Staff { protected get; init; }
    protected override async IAsyncEnumerable<Legacy.User> GetValuesAsync()
    {
        var fullUsers = new Dictionary<string, Legacy.User>();

        // Both caches are copied with ToList before merging, and any repeated Id folds into the
        // same entry.
        foreach (var user in (from users in new IEnumerable<Legacy.User>[] { Lawyers.Values.OfType<Legacy.User>(), Staff.Values.OfType<Legacy.User>() } 
                             from user in users 
                             select user).ToList())
        {
            var existing = fullUsers.TryGetValue(user.Id, null);
            var newUser = new Legacy.User()
            {
                Id = user.Id,
                IsActive = new [] { user.IsActive, existing?.IsActive }.WhereIsNotNull().Any(x => x),
                Name = new [] { user.Name, existing?.Name }.WhereIsNotBlank().OrderByDescending(x => x.Length).Coalesce(),
                Email = new [] { user.Email, existing?.Email }.WhereIsNotBlank().OrderByDescending(x => x.Length).Coalesce()
            };
            
            fullUsers[user.Id] = newUser;
        }
        
        // Nothing is yielded until the merge loop finishes.
        foreach (var user in fullUsers.Values)
        {
            yield return user;
        }
    }
}
