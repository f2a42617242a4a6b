/*
 * Holds the File Detector host's settings around one selected InspectorType, which is also exposed
 * as four bool properties, each true only while InspectorType holds its own value. ToOptions
 * copies the current values into a new MigrationEngineOptions.
 */
using PostSharp.Extensions;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Utilities.FileDetector;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.FileDetector.Wpf;

/// <summary>
/// Model for the File Detector migration engine host.
/// </summary>
[NotifyPropertyChanged]
public class MigrationEngineModel : UniversalMigrator.Wpf.ExtractorDataModel
{
	protected override string AppName => "FileDetector";
	public InspectorType InspectorType { get; set; }

	[IgnoreFalse]
	public bool InspectorType_IsExhaustive
	{
		get
		{
			return (InspectorType == InspectorType.Exhaustive);
		}
		set
		{
			// The setter ignores the assigned value, so writing false still selects Exhaustive.
			// The four flags therefore always mirror the single InspectorType and never disagree
			// with each other.
			InspectorType = InspectorType.Exhaustive;
		}
	}

	[IgnoreFalse]
	public bool InspectorType_IsCondensed
	{
		get
		{
			return (InspectorType == InspectorType.Condensed);
		}
		set
		{
			InspectorType = InspectorType.Condensed;
		}
	}

	[IgnoreFalse]
	public bool InspectorType_IsMinimal
	{
		get
		{
			return (InspectorType == InspectorType.Minimal);
		}
		set
		{
			InspectorType = InspectorType.Minimal;
		}
	}

	[IgnoreFalse]
	public bool InspectorType_IsCustom
	{
		get
		{
			return (InspectorType == InspectorType.Custom);
		}
		set
		{
			InspectorType = InspectorType.Custom;
		}
	}

	/// <summary>
	/// Returns new options instance.
	/// </summary>
	public MigrationEngineOptions ToOptions()
	{
		// The inspector is always sent enabled, carrying whatever InspectorType is current at call
		// time. The other values come from base-class members.
		return new MigrationEngineOptions
		{
			License_Engine = License_Engine,
			Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
			Project_Create = IProject_Create(),
			Project_Database = IProject_Database(),
			Target_Database = ITarget_Database(),
			Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
			Include_Inspector = new()
			{
				Enabled = true, Value = InspectorType
			}
		};
	}
}
