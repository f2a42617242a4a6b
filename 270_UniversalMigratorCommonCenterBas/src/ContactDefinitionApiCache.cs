/*
 * Resolves and holds the field definitions of the contact object, so other code can reach each
 * contact field without searching the definition list again. The constructor passes the contact
 * object definition to the base cache. InitializeFields first runs the base initialization. It
 * then fills each property from the inherited Values collection, matching some fields by label and
 * others by a selector over the default contact definition. The person and company options come
 * from the type field's picklist, so the type field must be resolved before them.
 */
using System;
using System.Linq;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class ContactDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_DefaultRate { get; private set; }
        public FieldDefinitionJson Field_Prefix { get; private set; }
        public FieldDefinitionJson Field_Suffix { get; private set; }
        public FieldDefinitionJson Field_Name_First { get; private set; }
        public FieldDefinitionJson Field_Name_Middle { get; private set; }
        public FieldDefinitionJson Field_Name_Last { get; private set; }
        public FieldDefinitionJson Field_FullName { get; private set; }
        public FieldDefinitionJson Field_Initials { get; private set; }
        public FieldDefinitionJson Field_ReferenceCode { get; private set; }
        public FieldDefinitionJson Field_Type { get; private set; }
        public OptionDefinitionJson Field_Type_Person { get; private set; }
        public OptionDefinitionJson Field_Type_Company { get; private set; }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            // Each of these lookups runs only while its property is still null, so a value already
            // set survives a later call to InitializeFields.
            if (Field_DefaultRate == null)
            {
                // FirstOrDefault keeps the first field carrying the label, or null if none
                // matches. Default rate and initials are matched by label, not by the default
                // definition's selector.
                Field_DefaultRate = Values.WhereLabel(ContactFieldLabels.DefaultRate).FirstOrDefault();
            }
            if (Field_Prefix == null)
            {
                Field_Prefix = Values.FindField( DefaultObjectDefinitions.Contact, x=>x.Prefix);
            }
            if (Field_Suffix == null)
            {
                Field_Suffix = Values.FindField(DefaultObjectDefinitions.Contact, x => x.Suffix);
            }
            if (Field_Name_First == null)
            {
                Field_Name_First = Values.FindField(DefaultObjectDefinitions.Contact, x => x.Name_First);
            }
            if (Field_Name_Middle == null)
            {
                Field_Name_Middle = Values.FindField(DefaultObjectDefinitions.Contact, x => x.Name_Middle);
            }
            if (Field_Name_Last == null)
            {
                Field_Name_Last = Values.FindField(DefaultObjectDefinitions.Contact, x => x.Name_Last);
            }
            if (Field_FullName == null)
            {
                Field_FullName = Values.FindField(DefaultObjectDefinitions.Contact, x => x.Name);
            }
            if (Field_Initials == null)
            {
                Field_Initials = Values.WhereLabel(ContactFieldLabels.Initials).FirstOrDefault();
            }
            // Unlike its neighbours, the reference code field has no null check, so it is looked
            // up again on every call and any earlier value is replaced.
            Field_ReferenceCode = Values.FindField(DefaultObjectDefinitions.Contact, x => x.ReferenceCode);

            if (Field_Type == null)
            {
                Field_Type = Values.FindField(DefaultObjectDefinitions.Contact, x => x.Type);
            }
            // Both options are searched within the picklist of the type field resolved just above.
            // They are reassigned on every call, and an option that is not found leaves its
            // property null.
            Field_Type_Person= Field_Type.WherePicklistValue(ContactTypes.Person).FirstOrDefault();
            Field_Type_Company= Field_Type.WherePicklistValue(ContactTypes.Company).FirstOrDefault();
        }

        public ContactDefinitionApiCache() : base(DefaultObjectDefinitions.Contact)
        {
        }
    }
}
