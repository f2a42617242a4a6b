/*
 * Maps one payment row from the Dynamics Web API JSON into an immutable record and binds it to the
 * Payment table through PaymentEndpoint. The endpoint supplies only the table name to the shared
 * table endpoint base. The record reads scalar columns, an option set with its display label, and
 * two lookups with their target table names by JSON name. ToString wraps the text from
 * PrintMembers, which writes the base record's members first and then each property declared here,
 * in declaration order.
 */
using System;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex{

    public record PaymentJson : AuditBaseJson{
        [JsonPropertyName ("curo_payment2id")]
        public override string? Id { get; init; }

        [JsonPropertyName ("curo_referencenumber")]
        public string? ReferenceCode { get; init; }

        [JsonPropertyName ("curo_name")]
        public string? Subject { get; init; }

        [JsonPropertyName ("curo_description")]
        public string? Description { get; init; }

        /// <summary>
        /// Reading into DateTimeOffset keeps the offset carried by the JSON value, and a null or
        /// missing column leaves the property null.
        /// </summary>
        [JsonPropertyName ("curo_date")]
        public DateTimeOffset? Date { get; init; }

        [JsonPropertyName ("curo_amount")]
        public decimal? Amount { get; init; }

        [JsonPropertyName ("curo_amount_base")]
        public decimal? Amount_Base { get; init; }

        /// <summary>
        /// The option set arrives as its stored number. The FormattedValue annotation beside it
        /// carries the display label, and the label property stays null when the response omits
        /// that annotation.
        /// </summary>
        [JsonPropertyName ("curo_paymentmethod")]
        public long? PaymentMethod_Id { get; init; }

        [JsonPropertyName ("curo_paymentmethod@OData.Community.Display.V1.FormattedValue")]
        public string? PaymentMethod_Text { get; init; }

        /// <summary>
        /// Each lookup id is paired with the logical name of the table it points to, read from the
        /// lookuplogicalname annotation.
        /// </summary>
        [JsonPropertyName ("_curo_bankaccount_value")]
        public string? BankAccount_Id { get; init; }

        [JsonPropertyName ("_curo_bankaccount_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? BankAccount_Type { get; init; }

        [JsonPropertyName ("_curo_from_value")]
        public string? PaymentFrom_Id { get; init; }

        [JsonPropertyName ("_curo_from_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string? PaymentFrom_Type { get; init; }


        /// <summary>
        /// Adds nothing of its own, so the debugger text is whatever the base record builds.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder){

            return base.GetDebuggerDisplayBuilder (Builder);
        }

        /// <summary>
        /// Because this override is sealed, derived records get no synthesized ToString and print
        /// with this type's name.
        /// </summary>
        public sealed override string ToString (){

            StringBuilder Builder = new ();

            #pragma warning disable CA1845 // In this case, performance is not an issue
            Builder.Append (value: nameof (PaymentJson));
            Builder.Append (value: " { ");

            // PrintMembers here always returns true, so the output always has a space before the
            // closing brace.
            if (PrintMembers (builder: Builder) == true)
            {
                Builder.Append (value: ' ');
            }

            Builder.Append (value: '}');
            #pragma warning restore CA1845

            return Builder.ToString ();
        }

        protected override bool PrintMembers (StringBuilder builder){

            // The comma separator is written only when the base reports that it printed members.
            if (base.PrintMembers (builder: builder) == true){
                builder.Append (value: ", ");
            }

            builder.Append (value: nameof (ReferenceCode));
            builder.Append (value: " = ");
            builder.Append (value: ReferenceCode);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Subject));
            builder.Append (value: " = ");
            builder.Append (value: Subject);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Description));
            builder.Append (value: " = ");
            builder.Append (value: Description);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Date));
            builder.Append (value: " = ");
            // A null Date prints as an empty string. Otherwise the current culture's date format
            // applies, so this text is for reading rather than parsing back.
            builder.Append (value: Date.ToString ());
            builder.Append (value: ", ");
            builder.Append (value: nameof (Amount));
            builder.Append (value: " = ");
            builder.Append (value: Amount.ToString ());
            builder.Append (value: ", ");
            builder.Append (value: nameof (Amount_Base));
            builder.Append (value: " = ");
            builder.Append (value: Amount_Base.ToString ());
            builder.Append (value: ", ");
            builder.Append (value: nameof (PaymentMethod_Id));
            builder.Append (value: " = ");
            // Both the raw option number and its label are printed, so a payment whose label did
            // not arrive still shows its method.
            builder.Append (value: PaymentMethod_Id.ToString ());
            builder.Append (value: ", ");
            builder.Append (value: nameof (PaymentMethod_Text));
            builder.Append (value: " = ");
            builder.Append (value: PaymentMethod_Text);
            builder.Append (value: ", ");
            builder.Append (value: nameof (BankAccount_Id));
            builder.Append (value: " = ");
            builder.Append (value: BankAccount_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (BankAccount_Type));
            builder.Append (value: " = ");
            builder.Append (value: BankAccount_Type);
            builder.Append (value: ", ");
            builder.Append (value: nameof (PaymentFrom_Id));
            builder.Append (value: " = ");
            builder.Append (value: PaymentFrom_Id);
            builder.Append (value: ", ");
            builder.Append (value: nameof (PaymentFrom_Type));
            builder.Append (value: " = ");
            builder.Append (value: PaymentFrom_Type);

            // Always true, because all members above are written whether or not they hold values.
            return true;
        }
    }

    /// <summary>
    /// Binds PaymentJson to the Payment table; all reading behaviour comes from the shared base.
    /// </summary>
    public class PaymentEndpoint 
        : TableEndpointBase<PaymentJson, ApiClient> {
        public PaymentEndpoint ()
            : base (TableName: EndpointTables.Payment) {

        }
    }

}
