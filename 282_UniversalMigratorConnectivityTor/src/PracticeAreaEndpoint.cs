/*
 * Reads a practice area row, which carries only its key column and a name, into an immutable
 * record, and binds it to the PracticeArea table through PracticeAreaEndpoint. The debugger
 * display adds Subject after the base entries. ToString prints the base members followed by
 * "Subject = ...".
 */
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex{
    public record PracticeAreaJson : AuditBaseJson{
        [JsonPropertyName ("curo_mattertypeid")]
        public override string? Id { get; init; }

        [JsonPropertyName ("curo_name")]
        public string? Subject { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder){

            // Appends Subject to the builder's Data after whatever the base added, and the chained
            // result is what gets returned.
            return base.GetDebuggerDisplayBuilder (Builder)
                .Data.Add (value: Subject);
        }

        public sealed override string ToString (){

            StringBuilder Builder = new ();

            #pragma warning disable CA1845 // In this case, performance is not an issue
            Builder.Append (value: nameof (PracticeAreaJson));
            Builder.Append (value: " { ");

            if (PrintMembers (builder: Builder) == true)
            {
                Builder.Append (value: ' ');
            }

            Builder.Append (value: '}');
            #pragma warning restore CA1845

            return Builder.ToString ();
        }

        protected override bool PrintMembers (StringBuilder builder){

            // The separator goes in only when the base wrote members.
            if (base.PrintMembers (builder: builder) == true){
                builder.Append (value: ", ");
            }

            builder.Append (value: nameof (Subject));
            builder.Append (value: " = ");
            // A null Subject appends nothing, leaving "Subject = " at the end.
            builder.Append (value: Subject);

            return true;
        }
    }

    public class PracticeAreaEndpoint 
        : TableEndpointBase<PracticeAreaJson, ApiClient> {
        public PracticeAreaEndpoint ()
            : base (TableName: EndpointTables.PracticeArea) {

        }
    }

}
