/*
 * Names the stages a legacy case record can take, stored as integers zero through nine.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal enum Matter_CaseTable_Stage : int
{
	/// <summary>
	/// Zero is the enum's default, so an unassigned stage reads as Unknown.
	/// </summary>
	Unknown = 0x0,
	None = 0x1,
	UnderConsideration = 0x2,
	Open = 0x3,
	Closed = 0x4,
	Rejected = 0x5,
	ReferredOut = 0x6,
	OnCalendar = 0x7,
	Substitute = 0x8,
	Settled = 0x9,
}
