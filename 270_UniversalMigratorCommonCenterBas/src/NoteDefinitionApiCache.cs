/*
 * Adds user, contact and matter id fields to the shared definition cache for notes. Each is
 * resolved by selector against the default note definition after the base initialization. Each is
 * assigned only while it is still null.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class NoteDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_UserId { get; private set; }
        public FieldDefinitionJson Field_ContactId { get; private set; }
        public FieldDefinitionJson Field_MatterId { get; private set; }
        
        protected override void InitializeFields()
        {
            base.InitializeFields();

            if (Field_UserId == null)
            {
                Field_UserId
                    = Values.FindField(DefaultObjectDefinitions.Note, x => x.UserId);
            }

            if (Field_ContactId == null)
            {
                Field_ContactId
                    = Values.FindField(DefaultObjectDefinitions.Note, x => x.ContactId);
            }

            if (Field_MatterId == null)
            {
                Field_MatterId
                    = Values.FindField(DefaultObjectDefinitions.Note, x => x.MatterId);
            }
        }

        /// <summary>
        /// Passes the default note definition's Name, unlike the linked-name cache, which passes
        /// the definition object itself.
        /// </summary>
        public NoteDefinitionApiCache()
            : base(DefaultObjectDefinitions.Note.Name)
        {

        }
    }
}
