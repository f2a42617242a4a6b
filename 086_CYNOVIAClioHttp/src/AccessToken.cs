/*
 * Abstract base record for access tokens; only derived records can create or copy one.
 */
using System.Diagnostics.DebuggerDisplays;

namespace CYNOVIA.Clio.Http;

[DebuggerDisplay(Value = Default)]
public abstract record AccessToken : DisplayRecord
{
	protected AccessToken() { }
	protected AccessToken(AccessToken original) : base(original) { }
}
