using AdditionalPersistence;
using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using System.Collections.ObjectModel;
using PostSharp.Patterns.Model;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Wpf
{
	// <summary>
	// View model for the migration data model
	// </summary>
	public partial class MigrationDataModel
  {
		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_ExpenseActivity_Unbilled { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_FeeActivityTemplate { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_FeeActivity { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_FeeActivity_Billed { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_FeeActivity_Unbilled { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_Interest_Billed { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_MatterParticipatingContact { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_TextSnippet { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_TextSnippetAssignedToUser { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
		public virtual bool Include_PhysicalDocument { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_PhysicalFolder { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_Error { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_Damage { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_InsurancePolicy { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_InsurancePolicyRelatedMatter { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_InsurancePolicyParticipatingContact { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Include the following migration agent
		// </summary>
    public virtual bool Include_TargetTimeZone { get; set; } = GlobalBaseOptions.Include;

		// <summary>
		// Time Zones available for selection
		// </summary>
    public ObservableCollection<TimeZoneInfo> TimeZones { get; private set; } = [.. TimeZoneInfo.GetSystemTimeZones()];

		// <summary>
		// Use the following Time Zone
		// </summary>
    public TimeZoneInfo Include_TargetTimeZone_Value { get; set; } = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(timeZone => timeZone == TimeZoneInfo.Local) ?? TimeZoneInfo.Local;

		// <summary>
		// Default Time Zone
		// </summary>
    public TimeZoneInfo Include_TargetTimeZone_Default { get; } = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(timeZone => timeZone == TimeZoneInfo.Local) ?? TimeZoneInfo.Local;

		/// <summary>
		/// Both sides come from the same GetSystemTimeZones lookup, so the comparison holds while
		/// the user keeps the local zone. Picking any other entry from TimeZones makes this false.
		/// </summary>
		[SafeForDependencyAnalysis]
    public bool Include_TargetTimeZone_Value_IsDefault => Include_TargetTimeZone_Value == Include_TargetTimeZone_Default;

		// <summary>
		// Convert into core engine object type
		// </summary>
    public LegacyDatabaseConnection ITarget_Database() => new LegacyDatabaseConnection { ConnectionString = Target_Connection.ConnectionString, ConnectionType = Target_Connection.ConnectionType };

		// <summary>
		// Convert into core engine object type
		// </summary>
    public Project_Create IProject_Create() => new Project_Create { Include = true };

		// <summary>
		// Convert into core engine object type
		// </summary>
    public ProjectDatabaseConnection IProject_Database() => new ProjectDatabaseConnection { ConnectionString = Project_Connection.ConnectionString, ConnectionType = Project_Connection.ConnectionType };

		// <summary>
		// Convert into core engine object type
		// </summary>
    public Target_TimeZone IInclude_TargetTimeZone() => (Target_TimeZones.FromTimeZone(Include_TargetTimeZone_Value) with { Enabled = Include_TargetTimeZone }).DisabledIsNull();

		// <summary>
		// Helper property for TimeZone display in GUI
		// </summary>
    [SafeForDependencyAnalysis]
    public virtual DateTimeOffset TimeZone_Local_Time => DateTimeOffset.Now;

		// <summary>
		// Common value of all given flags, or null when they differ
		// </summary>
    protected bool? Include_All_Get(params bool?[] Values)
    {
      // Null stands for a mixed state, which the caller can show as an indeterminate check box.
      bool? common = null;
      // Distinct keeps one entry per value, so a single survivor means every flag agrees,
      // including when all are null. An empty array leaves zero entries and yields null, as does
      // any mix such as true and false.
      if (Values.Distinct().ToList().Count == 1)
        common = Values.FirstOrDefault();
      return common;
    }

		// <summary>
		// Apply a value to all given setters, unless it is null
		// </summary>
    protected void Include_All_Set(bool? Value, params Action<bool>[] Setters)
    {
      // A null value is the mixed state read back from Include_All_Get, so no setter is called and
      // each flag keeps its own value. Only a definite true or false is pushed to all of them.
      if (Value is bool include)
      {
        // Setters run in the order given. Each one may raise its own change notification.
        foreach (var setter in Setters)
          setter(include);
      }
    }
  }
}
