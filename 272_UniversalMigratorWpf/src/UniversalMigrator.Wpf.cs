/*
 * Holds migration options as on/off flags, and derives the file paths each option should use. Each
 * flag with an _Actual partner resolves the same way: off gives null; on gives the user-set _Path
 * when it passes IsNotBlank, or else a file from PathHelper.GetTemporaryFilePath inside that
 * option's subdirectory. Each subdirectory string is built once, when the object is initialized,
 * from Timestamp.Value. Because of that, the folder part of every generated path stays fixed for
 * the object's lifetime. The computed members carry PostSharp's SafeForDependencyAnalysis
 * attribute.
 */
using System;

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
	public virtual bool Include_DocumentContent_HumanPath { get; set; } = true;
	
	/// <summary>
	/// Unlike the other _Actual properties, this one never reads a user-set path. When the flag is
	/// on, it always asks PathHelper for a .txt file under
	/// Include_DocumentContent_HumanPath_SubDirectory.
	/// </summary>
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public string Include_DocumentContent_HumanPath_Actual => (
			Include_DocumentContent_HumanPath
			? PathHelper.GetTemporaryFilePath( Include_DocumentContent_HumanPath_SubDirectory, ".txt")
			: default
			);
	/// <summary>
	/// The string is fixed when the object is initialized, as a date folder and then a time folder.
	/// Its shape is Document_Text\&lt;yyyyMMdd&gt;\&lt;HHmmss&gt;, built from Timestamp.Value.
	/// </summary>
	public string Include_DocumentContent_HumanPath_SubDirectory { get; } = $@"Document_Text\{Timestamp.Value:yyyyMMdd}\{Timestamp.Value:HHmmss}";
	
	[PostSharp.Extensions.IgnoreValues(nameof(Include_DiagnosticContent_CachePath_Actual))]
	public virtual string Include_DiagnosticContent_CachePath_Path { get; set; }
	
	public virtual bool Include_DiagnosticContent_CachePath { get; set; } = false;
	
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public string Include_DiagnosticContent_CachePath_Actual => (
			Include_DiagnosticContent_CachePath
			? (Include_DiagnosticContent_CachePath_Path is { } TemporaryPath && TemporaryPath.IsNotBlank() ? TemporaryPath : PathHelper.GetTemporaryFilePath( Include_DiagnosticContent_CachePath_SubDirectory, ".xml"))
			: default
			);
	/// <summary>
	/// This value equals the output-log and document-content cache subdirectories, so all three
	/// options generate files under the same Migration_Log time folder.
	/// </summary>
	public string Include_DiagnosticContent_CachePath_SubDirectory { get; } = $@"Migration_Log\{Timestamp.Value:yyyyMMdd}\{Timestamp.Value:HHmmss}";
	
	[PostSharp.Extensions.IgnoreValues(nameof(Include_OutputLog_CachePath_Actual))]
	public virtual string Include_OutputLog_CachePath_Path { get; set; }
	
	public virtual bool Include_OutputLog_CachePath { get; set; } = false;
	
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public string Include_OutputLog_CachePath_Actual => (
			Include_OutputLog_CachePath
			? (Include_OutputLog_CachePath_Path is { } TemporaryPath && TemporaryPath.IsNotBlank() ? TemporaryPath : PathHelper.GetTemporaryFilePath( Include_OutputLog_CachePath_SubDirectory, ".txt"))
			: default
			);
	public string Include_OutputLog_CachePath_SubDirectory { get; } = $@"Migration_Log\{Timestamp.Value:yyyyMMdd}\{Timestamp.Value:HHmmss}";
	
	[PostSharp.Extensions.IgnoreValues(nameof(Include_DocumentContent_CachePath_Actual))]
	public virtual string Include_DocumentContent_CachePath_Path { get; set; }
	
	public virtual bool Include_DocumentContent_CachePath { get; set; } = false;
	
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public string Include_DocumentContent_CachePath_Actual => (
			Include_DocumentContent_CachePath
			? (Include_DocumentContent_CachePath_Path is { } TemporaryPath && TemporaryPath.IsNotBlank() ? TemporaryPath : PathHelper.GetTemporaryFilePath( Include_DocumentContent_CachePath_SubDirectory, ".xml"))
			: default
			);
	public string Include_DocumentContent_CachePath_SubDirectory { get; } = $@"Migration_Log\{Timestamp.Value:yyyyMMdd}\{Timestamp.Value:HHmmss}";
	
	[PostSharp.Extensions.IgnoreValues]
	public virtual string Include_DocumentContent_ScopePath_Value { get; set; }
	
	public virtual bool Include_DocumentContent_ScopePath { get; set; } = false;
	
	/// <summary>
	/// The value comes only from GetWizardPageIndexValue. Assigning to this property throws
	/// NotSupportedException, so callers must treat it as read-only.
	/// </summary>
	[PostSharp.Extensions.IgnoreValues]
	public virtual long Include_DocumentContent_ScopeDepth_Value
	{ get => GetWizardPageIndexValue(); set => throw new NotSupportedException(); }
	
	public virtual bool Include_DocumentContent_ScopeDepth { get; set; } = true;
	
	[PostSharp.Extensions.IgnoreValues(nameof(Include_DocumentContent_RootPath_Actual))]
	public virtual string Include_DocumentContent_RootPath_Path { get; set; }
	
	public virtual bool Include_DocumentContent_RootPath { get; set; } = false;
	
	/// <summary>
	/// This follows the same fallback as the cache paths, but it generates a .txt file under the
	/// Document_Text folder.
	/// </summary>
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public string Include_DocumentContent_RootPath_Actual => (
			Include_DocumentContent_RootPath
			? (Include_DocumentContent_RootPath_Path is { } TemporaryPath && TemporaryPath.IsNotBlank() ? TemporaryPath : PathHelper.GetTemporaryFilePath( Include_DocumentContent_RootPath_SubDirectory, ".txt"))
			: default
			);
	public string Include_DocumentContent_RootPath_SubDirectory { get; } = $@"Document_Text\{Timestamp.Value:yyyyMMdd}\{Timestamp.Value:HHmmss}";
	
	[PostSharp.Extensions.IgnoreValues("Include_EmailContent_RootPath_Actual")]
	public virtual string Include_EmailContent_RootPath_Path { get; set; }
	
	public virtual bool Include_EmailContent_RootPath { get; set; } = true;
	
	[PostSharp.Extensions.IgnoreValues(nameof(IInclude_CustomFieldDefinition_RootPath))]
	public virtual string Include_CustomFieldDefinition_RootPath_Path { get; set; }
	
	public virtual bool Include_CustomFieldDefinition_RootPath { get; set; } = true;
	
	/// <summary>
	/// This is true when IInclude_CustomFieldDefinition_RootPath() returns any non-null value,
	/// because the property pattern { } only matches non-null. The captured variable is never read.
	/// </summary>
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public virtual bool Include_CustomFieldDefinition_RootPath_IsValid => IInclude_CustomFieldDefinition_RootPath() is { } IncludePathAccessor_IInclude_CustomFieldDefinition_RootPath;
	
	/// <summary>
	/// The result is true only when the flag is on and no usable path is set. For example, flag on
	/// with a blank path gives true, and flag off gives false whatever the path holds.
	/// </summary>
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public bool Include_DocumentContent_CachePath_Recommended => Include_DocumentContent_CachePath ? Include_DocumentContent_CachePath_Path.IsBlank() : default;
	
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public bool Include_DocumentContent_RootPath_Recommended => Include_DocumentContent_RootPath ? Include_DocumentContent_RootPath_Path.IsBlank() : default;
	
	/// <summary>
	/// This is gated by Include_DocumentFile, but the path it tests is
	/// Include_DocumentContent_CachePath_Path.
	/// </summary>
	[PostSharp.Patterns.Model.SafeForDependencyAnalysis]
	public bool Include_DocumentFile_CachePath_Recommended => Include_DocumentFile ? Include_DocumentContent_CachePath_Path.IsBlank() : default;
	/// <summary>
	/// These plain flags all default to true except Include_DocumentFile_SystemGenerated, which
	/// defaults to false.
	/// </summary>
	public virtual bool Include_DocumentFile_Hidden { get; set; } = true;
	
	public virtual bool Include_DocumentFile_System { get; set; } = true;
	
	public virtual bool Include_DocumentFile_SystemGenerated { get; set; } = false;
	
	public virtual bool Include_DocumentFile_Temporary { get; set; } = true;
	
	public virtual bool Include_DocumentFile_Empty { get; set; } = true;
	
	public virtual bool Include_DocumentFile_Emoji { get; set; } = true;
}
