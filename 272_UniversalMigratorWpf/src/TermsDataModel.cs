using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf;

/// <summary>
///     Represents the terms and conditions data model.
/// </summary>
/// <remarks>
///     This also must be a DisplayClass since Rider does not support debugging of source-generated classes yet. We
///     (ab)use this a little in SourceGenerators.MainVisualProperty.CompilationUnitTest to provide a way to see the
///     output.
/// </remarks>
[NotifyPropertyChanged]
public class TermsDataModel : DisplayClass
{
    /// <summary>
    ///     Gets or sets a value indicating whether the user agrees to the terms and conditions.
    /// </summary>
    /// <value>
    ///     <b>true</b> if the user agrees to the terms and conditions; otherwise, <b>false</b>.
    /// </value>
    public bool Agree { get; set; }
}
