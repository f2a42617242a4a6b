/*
 * Runs a four-page wizard as a templated WPF control. Next and Back build a table of page
 * transitions, and NavigateAsync walks that table. It calls the verification and execution
 * handlers through InvokeTaskAsync, which runs each handler on a thread-pool thread under its own
 * cancellation source, sets IsBusy and records the task. The logger writes into a FlowDocument
 * owned by the control, and that document is shown in the PART_Log RichTextBox whenever the
 * template supplies one. The Stop button and closing the parent window both cancel the running
 * handler through CurrentTaskController.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

[TemplatePart(Name = "PART_Log", Type = typeof(RichTextBox))]
[TemplatePart(Name = "PART_Back", Type = typeof(RadButton))]
[TemplatePart(Name = "PART_Next", Type = typeof(RadButton))]
[TemplatePart(Name = "PART_Stop", Type = typeof(RadButton))]
[TemplatePart(Name = "PART_Retry", Type = typeof(RadButton))]
public partial class UniversalWizard2 : Control
{
    /// <summary>
    /// Assigned once in the constructor, over Log_Content.
    /// </summary>
    public Framework.ILogger Logger { get; }
    protected Framework.ILogger RealLogger { get; private set; }

    protected RichTextBox? PART_Log { get; private set; }
    protected RadButton? PART_Back { get; private set; }
    protected RadButton? PART_Next { get; private set; }
    protected RadButton? PART_Stop { get; private set; }
    protected RadButton? PART_Retry { get; private set; }

    /// <summary>
    /// The control owns this document rather than the template, so log text survives when the
    /// template is applied again.
    /// </summary>
    protected FlowDocument? Log_Content { get; }
    /// <summary>
    /// Log_Content must exist before the logger is created, because the logger is built over it.
    /// </summary>
    public UniversalWizard2()
    {
        Focusable = false;
        SetValue(Page_Execute_ExtensionsPropertyKey, new ObservableCollection<RadTabItem>());

        Log_Content = new FlowDocument();

        Loaded += UniversalWizard2_Loaded;

        Logger = Framework.Windows.Wpf.RichTextBoxLogger.Create([Log_Content]);
    }

    protected Window? ParentWindow { get; private set; }
    /// <summary>
    /// Loaded can fire more than once, for example when the control is moved to another window.
    /// Unhooking the old window first prevents duplicate Closed subscriptions. GetWindow returns
    /// null when the control is not hosted in a Window.
    /// </summary>
    private void UniversalWizard2_Loaded(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        Window? Old = ParentWindow;
        Window? New = Window.GetWindow(this);

        if (Old is not null) Old.Closed -= ParentWindow_Closed;
        if (New is not null) New.Closed += ParentWindow_Closed;

        ParentWindow = New;
    }
    /// <summary>
    /// Stops a running handler when the window closes. Nothing happens if no handler is running.
    /// </summary>
    private void ParentWindow_Closed(object? sender, EventArgs e)
    {
        CurrentTaskController?.Cancel();
    }

    /// <summary>
    /// A part that is missing or has the wrong type comes back as null. In that case the previous
    /// reference is kept.
    /// </summary>
    public override void OnApplyTemplate()
    {
        // Old references
        RichTextBox? Old_PART_Log = PART_Log;
        RadButton? Old_PART_Back = PART_Back;
        RadButton? Old_PART_Next = PART_Next;
        RadButton? Old_PART_Stop = PART_Stop;
        RadButton? Old_PART_Retry = PART_Retry;

        base.OnApplyTemplate();

        // Get references
        RichTextBox? New_PART_Log = GetTemplateChild("PART_Log") as RichTextBox;
        RadButton? New_PART_Back = GetTemplateChild("PART_Back") as RadButton;
        RadButton? New_PART_Next = GetTemplateChild("PART_Next") as RadButton;
        RadButton? New_PART_Stop = GetTemplateChild("PART_Stop") as RadButton;
        RadButton? New_PART_Retry = GetTemplateChild("PART_Retry") as RadButton;

        // Create reference: PART_Log
        // If the new reference is distinctly different than the old one
        if (New_PART_Log is not null && New_PART_Log != PART_Log)
        {
            if (Old_PART_Log is not null)
            {
                // Clear FlowDocument used by PART_Log
                Old_PART_Log.Document = new FlowDocument();
            }

            // Set the new private child reference
            PART_Log = New_PART_Log;
            PART_Log.Document = Log_Content;

            // Shows the most recent log lines.
            PART_Log.ScrollToEnd();
        }

        // Create reference: PART_Back
        // If the new reference is distinctly different than the old one
        if (New_PART_Back is not null && New_PART_Back != PART_Back)
        {
            // Subscribe to events
            New_PART_Back.Click += PART_Back_Click;

            // Set the new private child reference
            PART_Back = New_PART_Back;
        }

        // Create reference: PART_Next
        // If the new reference is distinctly different than the old one
        if (New_PART_Next is not null && New_PART_Next != PART_Next)
        {
            // Subscribe to events
            New_PART_Next.Click += PART_Next_Click;

            // Set the new private child reference
            PART_Next = New_PART_Next;
        }

        // Create reference: PART_Stop
        // If the new reference is distinctly different than the old one
        if (New_PART_Stop is not null && New_PART_Stop != PART_Stop)
        {
            // Subscribe to events
            New_PART_Stop.Click += PART_Stop_Click;

            // Set the new private child reference
            PART_Stop = New_PART_Stop;
        }

        // Create reference: PART_Retry
        // If the new reference is distinctly different than the old one
        if (New_PART_Retry is not null && New_PART_Retry != PART_Retry)
        {
            // Subscribe to events
            New_PART_Retry.Click += PART_Retry_Click;

            // Set the new private child reference
            PART_Retry = New_PART_Retry;
        }
    }

    /// <summary>
    /// Runs ExecuteHandler again without navigating and ignores the result. This does nothing while
    /// another handler is running.
    /// </summary>
    private async void PART_Retry_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        var __ = await this.StartExecuteAsync().ContinueOnThisThread();
    }
    /// <summary>
    /// Cancellation is cooperative. The handler only stops when it observes Args.Token.
    /// </summary>
    private void PART_Stop_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        SafeCancellationTokenSource? CTS = CurrentTaskController;
        if (CTS is not null)
        {
            Logger.Warning("Cancellation has been requested and will begin once the current operation completes.");
            CTS.Cancel();
        }
    }
    /// <summary>
    /// The map is rebuilt on every click, so it captures the current page content values. Execute
    /// has no entry, so navigation stops there. Configure's OnNext starts the execution once the
    /// wizard has moved to Execute.
    /// </summary>
    private async void PART_Next_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        Dictionary<UniversalWizard2Page, Navigator> Map = new Navigator[]
        {
            new() { From = UniversalWizard2Page.Project, Next = UniversalWizard2Page.Target, Content = Page_Project_Content, CanNext = StartVerifySourceAsync, OnNext = null },
            new() { From = UniversalWizard2Page.Target, Next = UniversalWizard2Page.Configure, Content = Page_Target_Content, CanNext = StartVerifyDestinationAsync, OnNext = null },
            new() { From = UniversalWizard2Page.Configure, Next = UniversalWizard2Page.Execute, Content = Page_Configure_Content, CanNext = StartVerifyConfigureAsync, OnNext = StartExecuteAsync },
        }.ToDictionary(x => x.From);

        await NavigateAsync(Page, Map).ContinueOnThisThread();
    }
    /// <summary>
    /// Starting from the current page, the loop verifies it and advances, then keeps going through
    /// pages whose content is null. Example: on Next from Project, if Project passes and Target's
    /// content is null, the loop also verifies Target and may reach Configure. The Visited set and
    /// a page missing from the map both end the loop.
    /// </summary>
    private async Task NavigateAsync(UniversalWizard2Page Start, IDictionary<UniversalWizard2Page, Navigator> Map)
    {
        IsNavigating = true;

        HashSet<UniversalWizard2Page> Visited = [];
        UniversalWizard2Page Result = Start;
        UniversalWizard2Page Current = Start;
        while (Visited.Add(Current) && Map.TryGetValue(Current, out Navigator Value))
        {
            Boolean MoveNext = false;
            // The start page is always processed. Any later page that has content is where
            // navigation stops.
            if (Current != Start && Value.Content is not null)
            {
                break;
            }
            else if (Value.CanNext is null)
            {
                MoveNext = true;
            }
            else
            {
                InvokeTaskResult<Boolean> Invoke = await Value.CanNext().ContinueOnThisThread();
                // A pass is a true result, or a handler that never ran (null handler or busy). A
                // false result, a thrown exception, or a cancellation all leave Value at false,
                // which blocks the move.
                if (Invoke.Value || !Invoke.Invoked)
                {
                    MoveNext = true;
                }
            }

            if (!MoveNext)
            {
                // A failure returns to the start page, not to the last page that passed. In the
                // example above, if Target fails, Page goes back to Project.
                Page = Result = Start;
                break;
            }
            else
            {
                Current = Value.Next;
                Page = Result = Value.Next;

                if (Value.OnNext is not null)
                {
                    // The result of OnNext is ignored. IsNavigating stays true until it finishes.
                    await Value.OnNext().ContinueOnThisThread();
                }
            }
        }

        IsNavigating = false;
    }

    /// <summary>
    /// CanNext is null for every step, so going back never verifies. Pages with null content are
    /// skipped, and Project, which has no entry, ends the walk.
    /// </summary>
    private async void PART_Back_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        Dictionary<UniversalWizard2Page, Navigator> Map = new Navigator[]
        {
            new() { From = UniversalWizard2Page.Execute, Next = UniversalWizard2Page.Configure, Content = Page_Execute_Content, CanNext = null, OnNext = null },
            new() { From = UniversalWizard2Page.Configure, Next = UniversalWizard2Page.Target, Content = Page_Configure_Content, CanNext = null, OnNext = null },
            new() { From = UniversalWizard2Page.Target, Next = UniversalWizard2Page.Project, Content = Page_Target_Content, CanNext = null, OnNext = null },
        }.ToDictionary(x => x.From);

        await NavigateAsync(Page, Map).ContinueOnThisThread();
    }

    /// <summary>
    /// Each handler property is read at call time, so a handler replaced between clicks is used on
    /// the next click.
    /// </summary>
    private Task<InvokeTaskResult<Boolean>> StartVerifySourceAsync()
    {
        return this.InvokeTaskAsync(VerifyProjectHandler);
    }
    private Task<InvokeTaskResult<Boolean>> StartVerifyDestinationAsync()
    {
        return this.InvokeTaskAsync(VerifyTargetHandler);
    }
    private Task<InvokeTaskResult<Boolean>> StartVerifyConfigureAsync()
    {
        return this.InvokeTaskAsync(VerifyConfigureHandler);
    }
    private Task<InvokeTaskResult<Boolean>> StartExecuteAsync()
    {
        return this.InvokeTaskAsync(ExecuteHandler);
    }

    /// <summary>
    /// Adapts a handler that returns no value. Success means the token was not cancelled. The
    /// wrapper lambda is never null, so a null Handler still counts as invoked and returns true.
    /// </summary>
    public Task<InvokeTaskResult<Boolean>> InvokeTaskAsync(Func<UniversalWizard2EventArgs, Task>? Handler, Action<UniversalWizard2EventArgs>? OnStart = null)
    {
        return this.InvokeTaskAsync(async Args =>
        {
            if (Handler is not null) await Handler(Args).DefaultAwait();
            return !Args.Token.IsCancellationRequested;
        }, OnStart);
    }

    /// <summary>
    /// The property writes after the await need the control's thread. The handler itself runs
    /// through Task.Run, so any UI access inside it must be marshalled back.
    /// </summary>
    public async Task<InvokeTaskResult<T>> InvokeTaskAsync<T>(Func<UniversalWizard2EventArgs, Task<T>>? Handler, Action<UniversalWizard2EventArgs>? OnStart = null)
    {
        T tret = default!;
        Exception? Error = null;
        Boolean Invoked = false;
        // A null handler or a busy wizard returns Invoked false and the default value, without
        // running anything.
        if (Handler is not null && !IsBusy)
        {
            IsBusy = true;
            using (SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource())
            {
                UniversalWizard2EventArgs Args = new()
                {
                    Sender = this,
                    Controller = CTS,
                    Token = CTS.Token,
                };

                // Runs on the caller's thread before CurrentTaskController is published.
                if (OnStart is not null) OnStart(Args);

                Task<T>? task = null;
                try
                {
                    CurrentTaskController = Args.Controller;
                    Invoked = true;
                    task = Task.Run(() => Handler(Args));
                    CurrentTask = task;
                    tret = await task.ContinueOnThisThread();
                }
                catch (OperationCanceledException ex)
                {
                    Error = ex;
                }
                catch (Exception ex)
                {
                    Error = ex;
                    Logger.Error(ex);
                }

                // Also runs after a successful run, to signal any work still watching the token
                // before the source is disposed.
                await CTS.CancelAsync().ContinueOnThisThread();
                CurrentTaskController = null;
                IsBusy = false;
            }
        }
        return new InvokeTaskResult<T>
        {
            Invoked = Invoked,
            Error = Error,
            Value = tret,
        };
    }

    /// <summary>
    /// Describes one transition. Content belongs to the From page and decides whether navigation
    /// stops on that page.
    /// </summary>
    private record Navigator : DisplayRecord
    {
        public required UniversalWizard2Page From { get; init; }
        public required UniversalWizard2Page Next { get; init; }
        public required Func<Task<InvokeTaskResult<Boolean>>>? CanNext { get; init; }
        public required Func<Task<InvokeTaskResult<Boolean>>>? OnNext { get; init; }
        public required Object? Content { get; init; }
    }
}

public record InvokeTaskResult : DisplayRecord
{
    public required Exception? Error { get; init; }
    /// <summary>
    /// False when the handler never ran, because it was null or the wizard was busy.
    /// </summary>
    public required Boolean Invoked { get; set; }
}
