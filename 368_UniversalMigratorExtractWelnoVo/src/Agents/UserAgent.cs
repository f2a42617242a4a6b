/*
 * Converts each legacy user row into packets according to its Kind. Individual users become user
 * records, groups become user categories, and an individual with a team also gets a membership
 * linking it to that group. Groups and users draw ids from the same GetUserId mapping, which lets
 * a TeamId resolve to the group's category id. Each output is gated by its own include switch.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class UserAgent : Agent<Legacy.User, Include_Any>
{
   required public Include_UserCategory Include_UserCategory { protected get; init; }

   required public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

   required public Include_User Include_User { protected get; init; }

   protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
   {
      var Id = GetUserId(Input.Id);

      if ((Include_User.IsEnabled()) && (Input.Kind == UserKind.User))
      {
         // ParseName splits the single FullName into first, middle and last parts before the frame
         // is built.
         UserPacket.ParseName(Input.FullName, out var FirstName, out var MiddleName, out var LastName);

         var Out = Frame.Create<UserPacket>(x =>
         {
            x.Original.Id = Id;
            x.Original.ReferenceCode = Input.ReferenceCode;

            x.Original.FirstName = FirstName;
            x.Original.MiddleName = MiddleName;
            x.Original.LastName = LastName;

            x.Original.Password = Input.Password;

            x.Original.Email = Input.Email;
            x.Original.Fax = Input.Fax;
            x.Original.Phone = Input.Phone1;
         });

         yield return Out;
      }

      if ((Include_UserCategory.IsEnabled()) && (Input.Kind == UserKind.Group))
      {
         var Out = Frame.Create<UserCategoryPacket>(x =>
         {
            x.Original.Id = Id;
            x.Original.ReferenceCode = Input.ReferenceCode;

            x.Original.Subject = Input.FullName;
         });

         yield return Out;
      }

      // A blank TeamId means no group, so no membership packet is produced even when memberships
      // are included.
      if ((Include_UserCategoryParticipatingUser.IsEnabled()) && (Input.Kind == UserKind.User) && (Input.TeamId.IsNotBlank()))
      {
         var Out = Frame.Create<UserCategoryParticipatingEntityPacket>(x =>
         {
            x.Original.Id = Id;

            x.Original.UserCategory.Id = GetUserId(Input.TeamId);

            x.Original.Participant.Type = MigrationDbContextTables.UserPacket;
            // The participant is the user itself, tagged with the user table so the polymorphic
            // reference resolves to a user record.
            x.Original.Participant.Id = Id;
         });

         yield return Out;
      }
   }
}
