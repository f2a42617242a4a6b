/*
 * Holds one document's identity, name, extension, creation time and latest version as init-only
 * data, and derives its file name and debugger text from those values.
 */
using static System.String;
using static UniversalMigrator.Connectivity.Leap.Constants;

namespace UniversalMigrator.Connectivity.Leap;

public record DocumentJson : DisplayRecord
	{
	public DateTimeOffset CreateDate {get;init;}
	public string DocName {get;init;} = Empty;
	public string DocumentId {get;init;} = Empty;
	public string LatestVersion {get;init;} = Empty;
	public string Ext {get;init;} = Empty;
	/// <summary>
	/// Only parts that pass WhereIsNotBlank are joined with dots.
	/// </summary>
	public string FileName => new[] { DocName, Ext }
		.WhereIsNotBlank()
		.JoinDot();

	/// <summary>
	/// The display text concatenates the name, DotStar and the extension even when either is empty.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(DocumentId)
		.Data.Add(DocName+DotStar+Ext);
	}
