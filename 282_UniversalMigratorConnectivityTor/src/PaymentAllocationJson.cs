/*
 * Maps one payment allocation row from the Dynamics Web API JSON into an immutable record and
 * renders it as text for logs and the debugger. Each related row arrives as a pair of properties:
 * the lookup's id and the annotation naming the table that id belongs to. ToString wraps the
 * member list built by PrintMembers. PrintMembers lets the base record write its own members first
 * and then appends every property declared here, in declaration order.
 */
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex{
    public record PaymentAllocationJson : AuditBaseJson{
        /// <summary>
        /// Overriding Id lets this record bind the shared identifier to its own table's key column
        /// during deserialization.
        /// </summary>
        [JsonPropertyName ("curo_paymentallocationid")]
        public override string? Id { get; init; }

        /// <summary>
        /// Both amounts are nullable, so a column absent from the response leaves null rather than
        /// zero.
        /// </summary>
        [JsonPropertyName ("curo_amount")]
        public decimal? Amount { get; init; }

        [JsonPropertyName ("curo_amount_base")]
        public decimal? Amount_Base { get; init; }

        /// <summary>
        /// A lookup column holds the referenced row's id in the _..._value property. The sibling
        /// property with the lookuplogicalname annotation holds the logical name of that row's
        /// table, so each _Id is only meaningful together with its _Type.
        /// </summary>
        [JsonPropertyName ("_curo_billid_value")]
        public string? ArInvoice_Id { get; init; }

        [JsonPropertyName ("_curo_billid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? ArInvoice_Type { get; init; }

        [JsonPropertyName ("_curo_transaction_value")]
        public string? Transaction_Id { get; init; }

        [JsonPropertyName ("_curo_transaction_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? Transaction_Type { get; init; }

        [JsonPropertyName ("_curo_paymentid_value")]
        public string? Payment_Id { get; init; }

        [JsonPropertyName ("_curo_paymentid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? Payment_Type { get; init; }

        [JsonPropertyName ("_curo_matterid_value")]
        public string? Matter_Id { get; init; }

        [JsonPropertyName ("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? Matter_Type { get; init; }

        [JsonPropertyName ("_curo_accountid_value")]
        public string? BankAccount_Id { get; init; }

        [JsonPropertyName ("_curo_accountid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? BankAccount_Type { get; init; }


        /// <summary>
        /// Adds nothing of its own, so the debugger text is whatever the base record builds.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder){

            return base.GetDebuggerDisplayBuilder (Builder);
        }

        /// <summary>
        /// Because this override is sealed, the compiler synthesizes no ToString for derived
        /// records, and they print with this type's name.
        /// </summary>
        public sealed override string ToString (){

            StringBuilder Builder = new ();

            #pragma warning disable CA1845 // In this case, performance is not an issue
            Builder.Append (value: nameof (PaymentAllocationJson));
            Builder.Append (value: " { ");

            // PrintMembers here always returns true, so the text always ends with a space before
            // the brace, as in "PaymentAllocationJson { ... }".
            if (PrintMembers (builder: Builder) == true)
            {
                Builder.Append (value: ' ');
            }

            Builder.Append (value: '}');
            #pragma warning restore CA1845

            return Builder.ToString ();
        }

        protected override bool PrintMembers (StringBuilder builder){

            // The separator goes in only when the base reports that it wrote members, which avoids
            // a leading comma when it wrote none.
            if (base.PrintMembers (builder: builder) == true){
                builder.Append (value: ", ");
            }

            builder.Append (value: nameof (Amount));
            builder.Append (value: " = ");
            // Calling ToString on a null Nullable<decimal> gives an empty string, so a missing
            // amount prints as "Amount = , Amount_Base = ...". Values use the current culture's
            // number format.
            builder.Append (value: Amount.ToString ());
            builder.Append (value: ", ");
            builder.Append (value: nameof (Amount_Base));
            builder.Append (value: " = ");
            builder.Append (value: Amount_Base.ToString ());
            builder.Append (value: ", ");
            builder.Append (value: nameof (ArInvoice_Id));
            builder.Append (value: " = ");
            // StringBuilder.Append with a null string appends nothing, so a null id leaves just
            // "ArInvoice_Id = " followed by the next separator.
            builder.Append (value: ArInvoice_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (ArInvoice_Type));
            builder.Append (value: " = ");
            builder.Append (value: ArInvoice_Type);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Transaction_Id));
            builder.Append (value: " = ");
            builder.Append (value: Transaction_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Transaction_Type));
            builder.Append (value: " = ");
            builder.Append (value: Transaction_Type);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Payment_Id));
            builder.Append (value: " = ");
            builder.Append (value: Payment_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Payment_Type));
            builder.Append (value: " = ");
            builder.Append (value: Payment_Type);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Matter_Id));
            builder.Append (value: " = ");
            builder.Append (value: Matter_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Matter_Type));
            builder.Append (value: " = ");
            builder.Append (value: Matter_Type);
            builder.Append (value: ", ");
            builder.Append (value: nameof (BankAccount_Id));
            builder.Append (value: " = ");
            builder.Append (value: BankAccount_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (BankAccount_Type));
            builder.Append (value: " = ");
            builder.Append (value: BankAccount_Type);

            // Always true, since every member above is written unconditionally; ToString and any
            // derived PrintMembers use this to decide on spacing and separators.
            return true;
        }
    }

}
