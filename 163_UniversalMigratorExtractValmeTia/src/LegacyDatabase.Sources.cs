/*
 * For each legacy record type the extractor can read, registers the static ListAsync method that
 * lists it, and returns that set to the LegacyDatabaseBase machinery.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using U = UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia
{
    partial class LegacyDatabase
    {
        /// <summary>
        /// Builds a new invoker set on every call, holding 33 registrations.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources()
        {
            var result = new LegacyDatabaseInvokers();

            // Each Add binds its generic type to that same type's ListAsync, so each type and its
            // method must match pairwise.
            result.Add<U.ActivityTime>(U.ActivityTime.ListAsync);
            result.Add<U.ActivityTimeTemplate>(U.ActivityTimeTemplate.ListAsync);
            result.Add<U.AddressPostal>(U.AddressPostal.ListAsync);
            // Types ending in _Type or _Relate are registered here too, even though the engine's
            // phase invokes no agent named after them.
            result.Add<U.AddressPostal_Type>(U.AddressPostal_Type.ListAsync);
            result.Add<U.AddressPostalContact_Relate>(U.AddressPostalContact_Relate.ListAsync);
            result.Add<U.AddressPhoneEmail>(U.AddressPhoneEmail.ListAsync);
            result.Add<U.AddressPhoneEmail_Type>(U.AddressPhoneEmail_Type.ListAsync);
            result.Add<U.AddressPhoneEmailContact_Relate>(U.AddressPhoneEmailContact_Relate.ListAsync);
            result.Add<U.Company>(U.Company.ListAsync);
            result.Add<U.ContactRelatedContact>(U.ContactRelatedContact.ListAsync);
            result.Add<U.ContactRelatedContact_Type>(U.ContactRelatedContact_Type.ListAsync);
            result.Add<U.Department>(U.Department.ListAsync);
            result.Add<U.Entity>(U.Entity.ListAsync);
            result.Add<U.Ethnicity>(U.Ethnicity.ListAsync);
            result.Add<U.Gender>(U.Gender.ListAsync);
            result.Add<U.Invoice>(U.Invoice.ListAsync);
            result.Add<U.InvoicePayment>(U.InvoicePayment.ListAsync);
            result.Add<U.Location>(U.Location.ListAsync);
            result.Add<U.Matter>(U.Matter.ListAsync);
            result.Add<U.MatterClient>(U.MatterClient.ListAsync);
            result.Add<U.MatterParticipatingContact>(U.MatterParticipatingContact.ListAsync);
            result.Add<U.MatterParticipatingUser>(U.MatterParticipatingUser.ListAsync);
            result.Add<U.MatterParticipatingUser_Type>(U.MatterParticipatingUser_Type.ListAsync);
            result.Add<U.MatterStage>(U.MatterStage.ListAsync);
            result.Add<U.Note>(U.Note.ListAsync);
            result.Add<U.Person>(U.Person.ListAsync);
            result.Add<U.PracticeArea>(U.PracticeArea.ListAsync);
            result.Add<U.RelationshipType>(U.RelationshipType.ListAsync);
            result.Add<U.RiskAssessmentLevel>(U.RiskAssessmentLevel.ListAsync);
            result.Add<U.TaskEntry>(U.TaskEntry.ListAsync);
            result.Add<U.TaskEntryStage>(U.TaskEntryStage.ListAsync);
            result.Add<U.TaskEntryAssignedUser>(U.TaskEntryAssignedUser.ListAsync);
            // A new legacy record type needs its own line in this list, alongside a ListAsync
            // method on the type.
            result.Add<U.User>(U.User.ListAsync);

            return result;
        }
    }
}
