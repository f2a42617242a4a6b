/*
 * Resolves four fields of the matter-participating-contact object: contact and matter lookups,
 * plus role and notes values. All are matched by label except the matter lookup. Each stays null
 * when nothing matches, and each is retried on a later initialization while still null.
 */
using System.Linq;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class MatterParticipatingContactDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_Contact { get; private set; }
        public FieldDefinitionJson Field_Matter { get; private set; }

        public FieldDefinitionJson Field_Role { get; private set; }
        public FieldDefinitionJson Field_Notes { get; private set; }

        protected override void InitializeFields()
        {
            base.InitializeFields();

            if (Field_Contact == null)
            {
                // Among the lookups that reference contacts, only one carrying the
                // participating-contact label is accepted.
                Field_Contact
                    = Lookups_Referencing_Contacts.WhereLabel([Strings.MatterParticipatingContact_Contact]).FirstOrDefault();
            }
            if (Field_Matter == null)
            {
                // No label filter is applied here: the first lookup referencing matters is taken.
                // If more than one exists, enumeration order decides which is used.
                Field_Matter
                    = Lookups_Referencing_Matters.FirstOrDefault();
            }
            if (Field_Role == null)
            {
                Field_Role
                    = Values.WhereLabel([Strings.MatterParticipatingContact_Role]).FirstOrDefault();
            }
            if (Field_Notes == null)
            {
                Field_Notes
                    = Values.WhereLabel([Strings.MatterParticipatingContact_Notes]).FirstOrDefault();
            }
        }

        /// <summary>
        /// Keyed by the protected definition name for matter-participating contacts.
        /// </summary>
        public MatterParticipatingContactDefinitionApiCache()
            : base(ProtectedObjectDefinitionNames.MatterParticipatingContacts)
        {

        }
    }
}
