/*
 * Holds the IxroNo window's action builder and a migration handler that extension code can set.
 * Extensions receive a MigrationWindowExtenderArgs record carrying a logger and the model, and
 * call SetMigrationHandler to store a handler on it. MigrationWindowExtender pairs a location with
 * a factory that builds a control from those args, exposing both through IMigrationWindowExtender.
 */
using PostSharp.Patterns.Collections;
using PostSharp.Patterns.Model;
using PostSharp.Patterns.Threading;
using System;
using System.Windows;
using System.Windows.Threading;
using UniversalMigrator.Common.IxroNo;
using Framework;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf
{
  [NotifyPropertyChanged]
  public class MainWindowModel : MainWindowModelBase
  {
    /// <summary>
    /// Assigned in CreateActionBuilder, so ActionBuilder stays null until the builder is created.
    /// </summary>
    private ActionBuilderView? ActionBuilder_p;

    protected override String AppName { get => "IxroNo"; }
    public ActionBuilderView? ActionBuilder { get => this.ActionBuilder_p; }

    protected override ActionBuilderBase CreateActionBuilder()
    {
      // The assignment expression yields the new view, so the base class and the ActionBuilder
      // property share one instance.
      return this.ActionBuilder_p = new ActionBuilderView(this);
    }
    private IMigrationHandler? MigrationHandler_p;

    public IMigrationHandler? MigrationHandler
    {
      get
      {
        return this.MigrationHandler_p;
      }
      set 
      {
        // Each set replaces any earlier handler, and null is accepted.
        this.MigrationHandler_p = value;
      }
    }

  }

  public record MigrationWindowExtenderArgs(Framework.ILogger Logger, MainWindowModel Model) : MigrationWindowExtenderArgsBase<MainWindowModel>(Logger, Model)
  {
    public void SetMigrationHandler(MigrationHandlerBase Handler)
    {
      // The handler is stored through its IMigrationHandler interface type.
      Model.MigrationHandler = Handler;
    }

  }

  public abstract class MigrationHandlerBase : IMigrationHandler
  {
    public abstract QueueAction Enqueue(string SourcePath, MatterJsonView Dest, CopyFolderOptions Options, QueueActionContext Context);

  }

  public abstract class MigrationWindowExtender<T> : IMigrationWindowExtender where T : System.Windows.Controls.Control
  {
    public MigrationWindowExtenderLocation Location { get; private set; }
    public Func<MigrationWindowExtenderArgs, T> Constructor { get; private set; }
    MigrationWindowExtenderLocation IMigrationWindowExtender.Location => Location;
    /// <summary>
    /// Func is covariant in its result, so the T-returning factory converts to a Control-returning
    /// one without wrapping.
    /// </summary>
    Func<MigrationWindowExtenderArgs, System.Windows.Controls.Control> IMigrationWindowExtender.Constructor => Constructor;

    /// <summary>
    /// Both properties have private setters, so location and factory are fixed after construction.
    /// </summary>
    protected MigrationWindowExtender(MigrationWindowExtenderLocation Type, Func<MigrationWindowExtenderArgs, T> Constructor)
    {
      Location = Type;
      this.Constructor = Constructor;
    }
  }
}
