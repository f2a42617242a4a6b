/*
 * Stage request whose body is always an empty ExpandoObject.
 */
using System.Dynamic;

namespace CYNOVIA.FenviRex;

public class MatterStageRequest : RequestBase
{
	protected override object GetNextContent()
		=> new ExpandoObject();
}
