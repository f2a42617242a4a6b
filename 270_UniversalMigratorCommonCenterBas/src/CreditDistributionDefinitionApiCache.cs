/*
 * Resolves and holds the field definitions of the credit distributions object: the invoice,
 * matter, credit, amount and date-distributed fields. After the base initialization,
 * InitializeFields fills each property that is still null by label from the inherited Values
 * collection. It takes the first match, or null when no field carries that label.
 */
using System.Linq;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class CreditDistributionDefinitionApiCache : DefinitionApiCache
    {
        public FieldDefinitionJson Field_Invoice { get; private set; }
        public FieldDefinitionJson Field_Matter { get; private set; }
        public FieldDefinitionJson Field_Credit { get; private set; }
        public FieldDefinitionJson Field_Amount { get; private set; }
        public FieldDefinitionJson Field_DateDistributed { get; private set; }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            // A property already set is kept, so calling InitializeFields again leaves earlier
            // lookups unchanged.
            if (Field_Invoice == null)
            {
                Field_Invoice = Values.WhereLabel(CreditDistributionFieldLabels.Invoice).FirstOrDefault();
            }
            if (Field_Matter == null)
            {
                Field_Matter = Values.WhereLabel(CreditDistributionFieldLabels.Matter).FirstOrDefault();
            }
            if (Field_Credit== null)
            {
                Field_Credit= Values.WhereLabel(CreditDistributionFieldLabels.Credit).FirstOrDefault();
            }
            if (Field_Amount == null)
            {
                Field_Amount= Values.WhereLabel(CreditDistributionFieldLabels.Amount).FirstOrDefault();
            }
            if (Field_DateDistributed== null)
            {
                Field_DateDistributed= Values.WhereLabel(CreditDistributionFieldLabels.DateDistributed).FirstOrDefault();
            }
           
        }

        /// <summary>
        /// The base cache is bound to the credit distributions object by its protected object name.
        /// </summary>
        public CreditDistributionDefinitionApiCache() : base(ProtectedObjectDefinitionNames.CreditDistributions)
        {
        }
    }
}
