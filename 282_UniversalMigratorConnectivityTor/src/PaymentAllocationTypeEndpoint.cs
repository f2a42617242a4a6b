/*
 * Pairs a payment allocation type record with an endpoint bound to the PaymentAllocationType
 * table. The record adds only its own key column mapping to the shared audit fields. Its ToString
 * relies entirely on the base PrintMembers: when that writes nothing the result is
 * "PaymentAllocationTypeJson { }", and otherwise a space precedes the brace.
 */
namespace UniversalMigrator.Connectivity.Tornedex{
    using System.Text;

    public record PaymentAllocationTypeJson : UniversalMigrator.Connectivity.DynamicsBase.AuditBaseJson{
        [global::System.Text.Json.Serialization.JsonPropertyName ("curo_paymentallocationtypeid")]
        public override string? Id { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder){

            return base.GetDebuggerDisplayBuilder (Builder);
        }

        public sealed override string ToString (){

            StringBuilder Builder = new ();

            
            Builder.Append (value: nameof(PaymentAllocationTypeJson));
            Builder.Append (value: " { ");

            if (this.PrintMembers (builder: Builder) == true)
            {
                Builder.Append (value: ' ');
            }

            Builder.Append (value: '}');
            return Builder.ToString ();
        }

        protected override bool PrintMembers (StringBuilder builder){

            // Passing the base result through unchanged ties ToString's closing space to whether
            // the base wrote anything.
            return base.PrintMembers (builder: builder);
        }

    }

    public class PaymentAllocationTypeEndpoint : UniversalMigrator.Connectivity.DynamicsBase.TableEndpointBase<PaymentAllocationTypeJson, ApiClient>{
        public PaymentAllocationTypeEndpoint () : base (TableName: EndpointTables.PaymentAllocationType){
        }
    }

}
