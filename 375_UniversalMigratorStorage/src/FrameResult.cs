/*
 * Stores the outcome of handling a frame. It carries the source fields of FrameSource together
 * with its own Id and ReferenceCode. EF Core indexes it by Id, and its debugger display adds both
 * values to the source's display.
 */
namespace UniversalMigrator.Storage;

[Index(nameof(Id))]
public class FrameResult: FrameSource, IHasId<string>, IReferenceCode
{
	//=========================================================================================================================
	#region PROPERTIES_STORED
	public string Id { get; set; } = string.Empty;
	public string ReferenceCode { get; set; } = string.Empty;
	#endregion

	//=========================================================================================================================
	#region METHODS

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The Id goes into the Id part of the display and the ReferenceCode into its postfix.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Id)
			.Postfix.Add(ReferenceCode);
	}

	#endregion
}
