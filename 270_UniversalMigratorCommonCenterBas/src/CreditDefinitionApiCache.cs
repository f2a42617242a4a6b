/*
 * Resolves and holds the field definitions of the credits object, together with the adjustment,
 * discount and write-off type options. The constructor hands the credits object name to the base
 * cache. InitializeFields runs the base initialization first and then matches each field by its
 * label in the inherited Values collection. Every option is drawn from the type field's picklist,
 * so the type field is resolved last among the fields, just before them.
 */
using System;
using System.Linq;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class CreditDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_Amount { get; private set; }
        public FieldDefinitionJson Field_Client { get; private set; }
        public FieldDefinitionJson Field_Matter { get; private set; }
        public FieldDefinitionJson Field_DateIssued { get; private set; }
        public FieldDefinitionJson Field_Notes { get; private set; }
        public FieldDefinitionJson Field_Type { get; private set; }
        public OptionDefinitionJson Field_Type_Adjustment { get; private set; }
        public OptionDefinitionJson Field_Type_Discount { get; private set; }
        public OptionDefinitionJson Field_Type_WriteOff { get; private set; }

        /// <summary>
        /// The type written on a credit that only logs an adjustment of an invoice's balance.
        /// </summary>
        public static string Field_Name_Log { get; } = "Log";

        protected override void InitializeFields()
        {
            base.InitializeFields();
            // A field is looked up only while its property is still null. FirstOrDefault keeps the
            // first field with a matching label, or null if there is none.
            if (Field_Amount == null)
            {
                Field_Amount = Values.WhereLabel(CreditFieldLabels.Amount).FirstOrDefault();
            }
            if (Field_Client == null)
            {
                Field_Client = Values.WhereLabel(CreditFieldLabels.Client).FirstOrDefault();
            }
            if (Field_Matter == null)
            {
                Field_Matter = Values.WhereLabel(CreditFieldLabels.Matter).FirstOrDefault();
            }
            if (Field_DateIssued == null)
            {
                Field_DateIssued = Values.WhereLabel(CreditFieldLabels.DateIssued).FirstOrDefault();
            }
            if (Field_Notes == null)
            {
                Field_Notes = Values.WhereLabel(CreditFieldLabels.Notes).FirstOrDefault();
            }
            if (Field_Type == null)
            {
                Field_Type = Values.WhereLabel(CreditFieldLabels.Type).FirstOrDefault();
            }
            // Unlike the fields, the options have no null check and are reassigned on every call.
            // Each comes from the picklist of the type field resolved above.
            Field_Type_Adjustment = Field_Type.WherePicklistValue(CreditTypes.Adjustment).FirstOrDefault();
            Field_Type_Discount = Field_Type.WherePicklistValue(CreditTypes.Discount).FirstOrDefault();
            Field_Type_WriteOff = Field_Type.WherePicklistValue(CreditTypes.WriteOff).FirstOrDefault();
        }

        public CreditDefinitionApiCache() : base(ProtectedObjectDefinitionNames.Credits)
        {
        }
    }
}
