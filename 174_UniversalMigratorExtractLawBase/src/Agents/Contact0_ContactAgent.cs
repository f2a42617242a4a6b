using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents;

/// <summary>
/// LawBase contacts are the ones in the table "Contact", they are organization or company, the people are
/// part of <see cref="Contact6_ContactAgent"/>
/// </summary>
internal class Contact0_ContactAgent
   : Agent<Contact0_Contact, Include_Contact>
{
   /// <summary>
   /// Converts one organisation row into a single company contact; it yields no address, e-mail or
   /// phone records.
   /// </summary>
   protected override async IAsyncEnumerable<object> ConvertItemAsync(
      Contact0_Contact Input,
      QueryExtractorInputContext InputContext)
   {
      // The Contact6 agent builds its ids with a separate id function, so the two agents are kept
      // from producing the same contact id.
      var Id = Contact0SourceId(Input.Id);

      yield return new Frame<ContactPacket>
      {
         Original =
         {
            Id = Id,
            Kind = ContactPacketKind.Company,
            FullName = Input.Name
         }
      }.Create();
   }
}
