/*
 * Extends ContactJson with a person's id, name parts, record version and delete code, and shows
 * them in the debugger display.
 */
namespace UniversalMigrator.Connectivity.Leap;

public record PersonJson : ContactJson
	{
	public string PersonId {get;init;} = "";
	public string Salutation {get;init;} = "";
	public string ForeNames {get;init;} = "";
	public string SurName {get;init;} = "";
	public long RecVer {get;init;}
	public long DeleteCode {get;init;}

	public override DisplayBuilder
	GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(PersonId)
		.Data.Add(Salutation,ForeNames,SurName)
		.Status.IsDeleted(DeleteCode != 0);
	}
