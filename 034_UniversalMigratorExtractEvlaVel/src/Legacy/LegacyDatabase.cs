namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// The EvlaVel database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Activity_TimeDayBook.ListAsync },
		{ Activity_TimeEntry.ListAsync },
		{ ActivityCategory.ListAsync },
		{ ClientContact.ListAsync },
		{ ClientEmployeeContact.ListAsync },
		{ Diary.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentFile.ListAsync },
		{ Matter.ListAsync },
		{ MatterParticipatingChildContact.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ MatterParticipatingContactLink.ListAsync },
		{ MatterParticipatingContactRole.ListAsync },
		{ MatterType.ListAsync },
		{ PracticeArea.ListAsync },
		{ TemplateAction.ListAsync },
		{ User.ListAsync },
	};
}
