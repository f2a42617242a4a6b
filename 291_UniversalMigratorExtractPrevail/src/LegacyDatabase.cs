/*
 * Declares where the Prevail extraction reads legacy data. The GetSources override returns one
 * ListAsync method group per legacy record type, gathered into a LegacyDatabaseInvokers
 * collection. The alias on this line lets each entry be written as Legacy.TypeName.ListAsync.
 */
using Legacy = UniversalMigrator.Extract.Prevail.Legacy;

namespace UniversalMigrator.Extract.Prevail;

class LegacyDatabase : LegacyDatabaseBase
{
    /// <summary>
    /// Each call builds a fresh collection. The target-typed new() with a collection initializer
    /// compiles to one Add call per braced entry, in the listed order. Each ListAsync method group
    /// must therefore convert to a delegate type that an Add overload of LegacyDatabaseInvokers
    /// accepts. A new legacy type is read only once its ListAsync entry is added here.
    /// </summary>
    protected override LegacyDatabaseInvokers GetSources()
        => new()
        {
            { Legacy.Employment.ListAsync },
            { Legacy.Employment_Attachment.ListAsync },
            { Legacy.Employment_Related_Matter.ListAsync },
            { Legacy.CalendarEntry.ListAsync },
            { Legacy.CaseType.ListAsync },
            { Legacy.Contact.ListAsync },
            { Legacy.ContactExtraAddress.ListAsync },
            { Legacy.CustomFieldDefinition.ListAsync },
            { Legacy.Damage.ListAsync },
            { Legacy.DocumentTemplate.ListAsync },
            { Legacy.Evidence.ListAsync },
            { Legacy.Evidence_Attachment.ListAsync },
            { Legacy.Evidence_Related_Matter.ListAsync },
            { Legacy.History.ListAsync },
            { Legacy.History_Attachment.ListAsync },
            { Legacy.History_Related_Matter.ListAsync },
            { Legacy.ItemType.ListAsync },
            { Legacy.Ledger.ListAsync },
            { Legacy.Ledger_Attachment.ListAsync },
            { Legacy.Ledger_Related_Matter.ListAsync },
            { Legacy.Matter.ListAsync },
            { Legacy.MatterParticipatingContact.ListAsync },
            { Legacy.MatterProcessEntry.ListAsync },
            { Legacy.MatterProcessEntryStep.ListAsync },
            { Legacy.Medical.ListAsync },
            { Legacy.Medical_Attachment.ListAsync },
            { Legacy.Medical_Related_Matter.ListAsync },
            { Legacy.MessageCommunication.ListAsync },
            { Legacy.Note.ListAsync },
            { Legacy.Office.ListAsync },
            { Legacy.PracticeArea.ListAsync },
            { Legacy.ProcessEntry.ListAsync },
            { Legacy.ProcessEntryStep.ListAsync },
            { Legacy.SmsCommunication.ListAsync },
            { Legacy.TaskEntry.ListAsync },
            { Legacy.User.ListAsync },
            { Legacy.UserCategory.ListAsync },
            { Legacy.UserCategoryParticipatingUser.ListAsync }
        };
}
