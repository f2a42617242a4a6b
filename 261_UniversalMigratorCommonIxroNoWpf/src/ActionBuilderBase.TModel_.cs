/*
 * Gives action builders typed access to the main window model. The constructor hands the model to
 * the non-generic base and also keeps it as TModel, so subclasses can use it without casting.
 */
using System.Contracts;
using Framework.Windows.Wpf;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Model;
using System.MimeTypes;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Xaml;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Wpf;
#nullable enable
namespace UniversalMigrator.Common.IxroNo.Wpf;

[NotifyPropertyChanged]
public class ActionBuilderBase<TModel> : ActionBuilderBase
    where TModel : MainWindowModelBase
{
    protected ActionBuilderBase(TModel MainWindowModel) : base(MainWindowModel)
    {
        this.MainWindowModel = MainWindowModel;
    }

    /// <summary>
    /// Set once in the constructor and read-only afterwards.
    /// </summary>
    protected TModel MainWindowModel { get; }
}
