/*
 * Builds the body sent for a matter request. Each field is an Optional set by the caller, and
 * GetNextContent copies them into an ExpandoObject under the server's property names. Practice
 * area and participant ids go under dotted names under "links". Status, practice area and
 * participant are also passed the StringValue helper.
 */
namespace CYNOVIA.FenviRex
{
	using System.Dynamic;
	using System.Text.Json;

	public class MatterRequest : RequestBase
	{
		public Optional<string>           ActionName                   { get; set; } = new();
		public Optional<string>           FileReference                { get; set; } = new();
		public Optional<long?>            Priority                     { get; set; } = new();
		public Optional<MatterStatus>      Status                       { get; set; } = new();
		public Optional<long?>            PracticeArea_Id              { get; set; } = new();
		public Optional<long?>            Assigned_To_Participant_Id   { get; set; } = new();

		/// <summary>
		/// The fourth argument is true for status and practice area. For the participant it is true
		/// only when the id holds a number, so a null id gives false.
		/// </summary>
		protected override object GetNextContent()
			=> new ExpandoObject().AddProperty(this.ActionName         , "actionName"                                      )
			                     .AddProperty(this.FileReference      , "fileReference"                                   )
			                     .AddProperty(this.Priority           , "priority"                                        )
			                     .AddProperty(this.Status             , "status"           , StringValue<MatterStatus>  , true)
			                     .AddProperty(this.PracticeArea_Id    , "links.actionType" , StringValue<long?> , true)
			                     .AddProperty(this.Assigned_To_Participant_Id, "links.assignedToParticipant", StringValue<long?>, this.Assigned_To_Participant_Id.Value.HasValue)
			                     ;
	}
}
