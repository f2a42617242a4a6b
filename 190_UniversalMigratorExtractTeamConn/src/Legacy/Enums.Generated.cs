/*
 * Declares internal enumerations for legacy category presets, contact kinds, and task priority and
 * status; each starts with Unknown, so a default or zero value maps to it.
 */
using System;
using Double = System.Double;

#pragma warning disable 1591

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
	#region Enumerations

	internal enum CategoryPresetType
	{
		Unknown, 
		CalendarEntry, 
		Project, 
		MatterRelationshipRole, 
		Contact, 
		Task, 
		Account, 
		CTGR, 
		Document, 
		EXPE, 
		Group, 
		History, 
		Invoice, 
		LNI, 
		Milestone, 
		NTF, 
		RPF, 
		Report, 
		System, 
		User, 
	}

	internal enum Contact_Type
	{
		Unknown, 
		Company, 
		Person, 
	}

	internal enum TaskEntryPriority
	{
		Unknown, 
		/// <summary>
		/// Values follow declaration order from zero (Normal 1, VeryHigh 2), so reordering members
		/// changes their numbers.
		/// </summary>
		Normal, 
		VeryHigh, 
		High, 
		Low, 
		VeryLow, 
	}

	internal enum TaskEntryStatus
	{
		Unknown, 
		Complete, 
		Incomplete, 
		NotStarted, 
	}

	#endregion
}
