/*
 * Extends the shared definition cache for the linked-name object by resolving five more field
 * definitions: matter name and id, contact name and id, and role. Each is matched by selector
 * against the default linked-name definition through Values.FindField. The object offers no
 * display-number labels. These getters stay null until InitializeFields has assigned them.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class LinkedNameDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_Matter_Name { get; private set; }
        public FieldDefinitionJson Field_Matter_Id { get; private set; }

        public FieldDefinitionJson Field_Contact_Name { get; private set; }
        public FieldDefinitionJson Field_Contact_Id { get; private set; }

        public FieldDefinitionJson Field_Role { get; private set; }

        /// <summary>
        /// The base initialization runs first. Each field is then assigned only while it is still
        /// null, so a repeated call keeps earlier matches and retries any field whose lookup came
        /// back null.
        /// </summary>
        protected override void InitializeFields()
        {
            base.InitializeFields();

            if (Field_Matter_Name == null)
            {
                Field_Matter_Name
                    = Values.FindField(DefaultObjectDefinitions.LinkedName, x => x.Matter_Name);
            }

            if (Field_Matter_Id == null)
            {
                Field_Matter_Id
                    = Values.FindField(DefaultObjectDefinitions.LinkedName, x => x.Matter_Id);
            }

            if (Field_Contact_Name == null)
            {
                Field_Contact_Name
                    = Values.FindField(DefaultObjectDefinitions.LinkedName, x => x.Contact_Name);
            }

            if (Field_Contact_Id == null)
            {
                Field_Contact_Id
                    = Values.FindField(DefaultObjectDefinitions.LinkedName, x => x.Contact_Id);
            }

            if (Field_Role == null)
            {
                Field_Role
                    = Values.FindField(DefaultObjectDefinitions.LinkedName, x => x.Role);
            }
        }

        /// <summary>
        /// Returns an empty array, so this object supplies no labels for the display-number field
        /// in place of whatever the base would offer.
        /// </summary>
        protected override string[] Field_DisplayNumber_Labels()
        {
            return [];
        }

        /// <summary>
        /// Binds the cache to the default linked-name definition object itself, whereas the note
        /// cache passes a definition name.
        /// </summary>
        public LinkedNameDefinitionApiCache()
            : base(DefaultObjectDefinitions.LinkedName)
        {

        }
    }
}
