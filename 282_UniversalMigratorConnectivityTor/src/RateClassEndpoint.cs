/*
 * Reads a rate class row, holding its key column, a name and a description, into an immutable
 * record, and binds it to the RateClass table through RateClassEndpoint. The debugger display
 * shows Subject after the base entries. ToString lists the base members, then Subject and
 * Description, in that order.
 */
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex{
    public record RateClassJson : AuditBaseJson{
        [JsonPropertyName ("curo_ratetypeid")]
        public override string? Id { get; init; }

        [JsonPropertyName ("curo_name")]
        public string? Subject { get; init; }

        [JsonPropertyName ("curo_description")]
        public string? Description { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder){

            // Only Subject is added to the debugger data; Description appears only in ToString.
            return base.GetDebuggerDisplayBuilder (Builder)
                .Data.Add (value: Subject);
        }

        public sealed override string ToString (){

            StringBuilder Builder = new ();

            #pragma warning disable CA1845 // In this case, performance is not an issue
            Builder.Append (value: nameof (RateClassJson));
            Builder.Append (value: " { ");

            // PrintMembers always returns true here, so a space always precedes the closing brace.
            if (PrintMembers (builder: Builder) == true)
            {
                Builder.Append (value: ' ');
            }

            Builder.Append (value: '}');
            #pragma warning restore CA1845

            return Builder.ToString ();
        }

        protected override bool PrintMembers (StringBuilder builder){

            // The comma goes in only when the base printed something, so no leading separator
            // appears.
            if (base.PrintMembers (builder: builder) == true){
                builder.Append (value: ", ");
            }

            builder.Append (value: nameof (Subject));
            builder.Append (value: " = ");
            // A null Subject or Description appends nothing, giving, for example, "Subject = ,
            // Description = ".
            builder.Append (value: Subject);
            builder.Append (value: ", ");
            builder.Append (value: nameof (Description));
            builder.Append (value: " = ");
            builder.Append (value: Description);

            return true;
        }
    }

    public class RateClassEndpoint 
        : TableEndpointBase<RateClassJson, ApiClient> {
        public RateClassEndpoint ()
            : base (TableName: EndpointTables.RateClass) {

        }
    }

}
