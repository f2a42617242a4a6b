/*
 * Builds the values for one contact id by starting from defaults and overwriting them with what
 * the id's stored row number and packet provide. Missing pieces leave the default in place. The
 * built set is then coalesced with the caller's defaults, so a blank value taken from the packet
 * is filled from the defaults.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder
{
  internal class ContactFieldSetFactory : FieldSetFactory
  {
    public static ContactFieldSet Create(
      PersonNameFormat PersonNameFormat,
      string ContactId,
      ContactFieldSet Defaults,
      Map_Id_To_Final<ContactPacket> Contacts)
    {
      var v_ContactId = ContactId;
      // Fields that are blank in the caller's defaults are filled from the shared set where every
      // field is unknown, so each starting value is non-blank.
      var v_Defaults = Coalesce(Defaults, ContactFieldSets.Default);
      var v_ContactRow = v_Defaults.Contact_Row;
      var v_ContactStatus = v_Defaults.Contact_Status;
      var v_ContactReferenceCode = v_Defaults.Contact_ReferenceCode;
      var v_ContactFullName = v_Defaults.Contact_FullName;
        
      // An id with no row entry keeps the default row; a found row number is written as plain
      // digits, so row 42 becomes "42".
      if (Contacts.Id_To_Row.TryGetValue(ContactId, out var Contact_Row))
      {
        v_ContactRow = GetRow(Contact_Row);
      }
      
      // Status, reference code and name come only from the stored packet; without one all three
      // stay at their defaults.
      if (Contacts.Id_To_Value.TryGetValue(ContactId, out var ContactValue)) 
      {
        v_ContactStatus = GetStatus(ContactValue.Status);
        v_ContactReferenceCode = ContactValue.ReferenceCode;
        
        // Person contacts get a name built from its parts in the requested format; any other kind
        // uses the stored full name as is.
        if (ContactValue.Kind == ContactPacketKind.Person)
        {
          v_ContactFullName = new PersonName(
            ContactValue.LastName,
            ContactValue.FirstName,
            ContactValue.MiddleName) 
          {
              Prefix = ContactValue.Prefix,
              Suffix = ContactValue.Suffix
          }
            .Format().AsString(PersonNameFormat);
        }
        else
        {
          v_ContactFullName = ContactValue.FullName;
        }
      }
      
      var Output =
        new ContactFieldSet()
        {
          Contact_Id = v_ContactId,
          Contact_Row = v_ContactRow,
          Contact_Status = v_ContactStatus,
          Contact_ReferenceCode = v_ContactReferenceCode,
          Contact_FullName = v_ContactFullName
        };
      
      // Per field, a non-blank built value is used first, so only blank ones, such as an empty
      // reference code from the packet, fall back to Defaults.
      return Coalesce(Output, Defaults);
    }
    
    /// <summary>
    /// Each field is chosen separately from the sets in the order passed.
    /// </summary>
    private static ContactFieldSet Coalesce(params ContactFieldSet[] Values) =>
      new ContactFieldSet()
      {
        Contact_Id = FieldSets.Coalesce(Values, x => x.Contact_Id),
        Contact_Row = FieldSets.Coalesce(Values, x => x.Contact_Row),
        Contact_Status = FieldSets.Coalesce(Values, x => x.Contact_Status),
        Contact_ReferenceCode = FieldSets.Coalesce(Values, x => x.Contact_ReferenceCode),
        Contact_FullName = FieldSets.Coalesce(Values, x => x.Contact_FullName)
      };
    
  }
}
