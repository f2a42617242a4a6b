/*
 * Specialises the shared definition cache for matters by resolving seven more matter fields. It
 * also puts a matter-specific label in front of the base label lists for name, subject,
 * description and display number. Most fields are matched by selector against the default matter
 * definition through Values.FindField. Practice area is instead matched by label across Fields.
 * Each of these getters stays null until InitializeFields has assigned it.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class MatterDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_Date_Opened { get; private set; }
        public FieldDefinitionJson Field_Date_Closed { get; private set; }
        public FieldDefinitionJson Field_Status { get; private set; }
        public FieldDefinitionJson Field_ClientContact_Id { get; private set; }
        public FieldDefinitionJson Field_PracticeArea { get; private set; }
        public FieldDefinitionJson Field_ReferenceCode { get; private set; }
        public FieldDefinitionJson Field_ReferenceCode_Custom { get; private set; }

        /// <summary>
        /// Base initialization runs before any matter field is resolved. Each assignment is guarded
        /// by a null check, so fields already found are kept and missing ones are looked up again
        /// on a later call.
        /// </summary>
        protected override void InitializeFields()
        {
            base.InitializeFields();

            if (Field_Date_Opened == null)
            {
                Field_Date_Opened
                    = Values.FindField(DefaultObjectDefinitions.Matter, x => x.Opened_At);
            }

            if (Field_Date_Closed == null)
            {
                Field_Date_Closed
                    = Values.FindField(DefaultObjectDefinitions.Matter, x => x.Closed_At);
            }

            if (Field_Status == null)
            {
                // The status field is taken from the definition's Stage member, not from a member
                // named for status.
                Field_Status
                    = Values.FindField(DefaultObjectDefinitions.Matter, x => x.Stage);
            }

            if (Field_ClientContact_Id == null)
            {
                Field_ClientContact_Id
                    = Values.FindField(DefaultObjectDefinitions.Matter, x => x.ClientContact_Id);
            }

            if (Field_PracticeArea == null)
            {
                // Takes the first field whose label matches the practice-area string, or null when
                // none matches. If several fields share that label, enumeration order decides
                // which one is used.
                Field_PracticeArea
                    = Fields.WhereLabel([Strings.PracticeArea]).FirstOrDefault();
            }

            if (Field_ReferenceCode == null)
            {
                Field_ReferenceCode
                    = Values.FindField(DefaultObjectDefinitions.Matter, x => x.ReferenceCode);
            }

            // The standard and custom reference codes are resolved separately, so either one can
            // be null on its own.
            if (Field_ReferenceCode_Custom == null)
            {
                Field_ReferenceCode_Custom
                    = Values.FindField(DefaultObjectDefinitions.Matter, x => x.ReferenceCode_Custom);
            }
        }

        /// <summary>
        /// Builds the list with the matter-specific label first and the base class's labels after
        /// it, giving [Matter_Name, then the base labels]. The three overrides below follow the
        /// same pattern with their own leading label.
        /// </summary>
        protected override string[] Field_Name_Labels()
        {
            List<string> labels = [];
            labels.Add(Strings.Matter_Name);
            labels.Add(base.Field_Name_Labels());
            return labels.ToArray();
        }

        protected override string[] Field_Subject_Labels()
        {
            List<string> labels = [];
            labels.Add(Strings.Matter_Subject);
            labels.Add(base.Field_Subject_Labels());
            return labels.ToArray();
        }

        protected override string[] Field_Description_Labels()
        {
            List<string> labels = [];
            labels.Add(Strings.Matter_Description);
            labels.Add(base.Field_Description_Labels());
            return labels.ToArray();
        }

        protected override string[] Field_DisplayNumber_Labels()
        {
            List<string> labels = [];
            labels.Add(Strings.Matter_Code);
            labels.Add(base.Field_DisplayNumber_Labels());
            return labels.ToArray();
        }

        /// <summary>
        /// Unlike the linked-name and note caches, this one is keyed by a protected definition name
        /// for matters.
        /// </summary>
        public MatterDefinitionApiCache()
            : base(ProtectedObjectDefinitionNames.Matters)
        {

        }
    }
}
