#nullable enable

using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.Clio.Entities.Json
{
    // This is the model class for object BillingSettingJson.
    // All members of this object are immutable, which means
    // after you construct them you cannot modify their value.
    // If you want to modify a member, use the `with` operator:
    //
    // var newObject = oldObject with { Member = value };
    //
    // This will create a shallow copy of the object with
    // the member set as specified.
    public record BillingSettingJson : JsonRecord
    {
        public string ETag { get; init; }

        public decimal Rounded_Duration { get; init; }

        public int Rounding { get; init; }

        public bool Use_Decimal_Rounding { get; init; }

        public string Currency { get; init; }

        public string Currency_Sign { get; init; }

        public decimal Tax_Rate { get; init; }

        public string Tax_Name { get; init; }

        /// <summary>
        /// The flag is phrased negatively: true means time on flat-rate or contingency matters is
        /// not billable.
        /// </summary>
        public bool Time_On_Flat_Rate_Contingency_Matters_Is_Non_Billable { get; init; }

        /// <summary>
        /// Groups with Secondary_Tax_Rate, Secondary_Tax_Rule and Secondary_Tax_Name, which carry
        /// the secondary tax details.
        /// </summary>
        public bool Use_Secondary_Tax { get; init; }

        public decimal Secondary_Tax_Rate { get; init; }

        /// <summary>
        /// This is the only member declared nullable, so it can be null even when Use_Secondary_Tax
        /// is true; check it before use.
        /// </summary>
        public BillingSettingSecondaryTaxRuleValue? Secondary_Tax_Rule { get; init; }

        public string Secondary_Tax_Name { get; init; }

        public bool Notify_After_Bill_Created { get; init; }

        public bool Use_Utbms_Codes { get; init; }
    }
}
