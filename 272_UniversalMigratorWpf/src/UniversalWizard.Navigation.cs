/*
 * Drives the wizard's page flow and runs its long operations. OnApplyTemplate looks up template
 * parts: the log box, which becomes the target of the Logger, and the Back, Next, Stop and Retry
 * buttons, whose click handlers change Page or start work. Leaving Connect runs VerifyHandler, and
 * leaving Configure runs ExecuteHandler. Both go through InvokeTaskAsync, which runs the handler
 * on the thread pool, publishes CurrentTask and CurrentTaskController, and afterwards clears the
 * controller and the busy flag. The Stop button and the parent window's Closed event both cancel
 * through CurrentTaskController.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Framework;
using Framework.Windows.Wpf;
using Telerik.Windows.Controls;

// ReSharper disable RedundantAssignment

namespace UniversalMigrator.Wpf;

partial class UniversalWizard
{
	public ILogger Logger { get; }

	/// <summary>
	/// Assigned only in OnApplyTemplate, and only when a PART_Log RichTextBox exists; otherwise it
	/// stays unassigned.
	/// </summary>
	protected ILogger RealLogger { get; private set; }
	
	/// <summary>
	/// Each part is fetched with an as-cast, so it is null when the template lacks that part or
	/// supplies a different type.
	/// </summary>
	protected RichTextBox? PART_Log { get; private set; }
	
	protected RadButton? PART_Back { get; private set; }
	
	protected RadButton? PART_Next { get; private set; }
	
	protected RadButton? PART_Stop { get; private set; }
	
	protected RadButton? PART_Retry { get; private set; }

	/// <summary>
	/// Runs before any template exists, which is why Logger is built around a delegate returning
	/// RealLogger rather than around RealLogger itself, since RealLogger is only assigned later in
	/// OnApplyTemplate.
	/// </summary>
	public UniversalWizard()
        {
	        // Make sure the control doesn't steal focus
	        Focusable = false;

	        // Setup handling of parent window close
	        Loaded += UniversalWizard_Loaded;

	        Logger = new LazyLoggerBuilder()
		        .AppendTargets(() => RealLogger)
		        .Build();
        }

	/// <summary>
	/// The window the control was last loaded into; it is kept so that its Closed subscription can
	/// be removed when Loaded fires again.
	/// </summary>
	protected Window? ParentWindow { get; private set; }
	
	/// <summary>
	/// Loaded can fire more than once, for example after the control is removed and re-added to a
	/// tree, so the previous window's handler is detached before the current window is subscribed,
	/// keeping at most one subscription. GetWindow returns null outside a Window, which also clears
	/// the stored parent.
	/// </summary>
	private void UniversalWizard_Loaded(object sender, RoutedEventArgs e)
	{
		// Prevent event bubbling
		e.Handled = true;
		
		// Dispose old handler if available
		var Previous = ParentWindow;
		if (Previous != null)
		{
			Previous.Closed -= ParentWindow_Closed;
		}
		
		// Assign new handler
		if (System.Windows.Window.GetWindow(this) is Window Window)
		{
			Window.Closed += ParentWindow_Closed;
		}

		// Store new parent
		ParentWindow = Window.GetWindow(this);
	}

	/// <summary>
	/// Closing the window only signals the running handler's token; it does not wait for the task
	/// to stop.
	/// </summary>
	private void ParentWindow_Closed(object? sender, EventArgs e)
        {
	        CurrentTaskController?.Cancel();
        }

	/// <summary>
	/// Every part is optional: a missing PART_Log leaves RealLogger unassigned, and a missing
	/// button simply has no click handler attached.
	/// </summary>
	public override void OnApplyTemplate()
        {
	        // Let base do template setup first
	        base.OnApplyTemplate();

	        // Acquire references to parts
	        PART_Log = GetTemplateChild(nameof(PART_Log)) as RichTextBox;
	        PART_Back = GetTemplateChild(nameof(PART_Back)) as RadButton;
	        PART_Next = GetTemplateChild(nameof(PART_Next)) as RadButton;
	        PART_Stop = GetTemplateChild(nameof(PART_Stop)) as RadButton;
	        PART_Retry = GetTemplateChild(nameof(PART_Retry)) as RadButton;

	        // Assign Real logger
	        if (PART_Log is { } XLog)
		        RealLogger = RichTextBoxLogger.Create([XLog]);
	       
	        // Assign event handlers
	        if (PART_Back is { } XBack)
	        {
		        XBack.Click += PART_Back_Click;
	        }
	       
	        if (PART_Next is { } XNext)
	        {
		        XNext.Click += PART_Next_Click;
	        }
	       
	        if (PART_Stop is { } XStop)
	        {
		        XStop.Click += PART_Stop_Click;
	        }
	       
	        if (PART_Retry is { } XRetry)
	        {
		        XRetry.Click += PART_Retry_Click;
	        }
        }

	/// <summary>
	/// Reruns ExecuteHandler without changing Page and ignores its result. Exceptions thrown by the
	/// handler are caught and logged inside InvokeTaskAsync, so none escape this async void
	/// handler.
	/// </summary>
	private async void PART_Retry_Click(object sender, RoutedEventArgs e)
        {
		// Prevent event bubbling
		e.Handled = true;
		
		await StartExecuteAsync().ContinueOnThisThread();
        }

	private void PART_Stop_Click(object sender, RoutedEventArgs e)
	{
		// Prevent event bubbling
		e.Handled = true;

		// Cancellation is cooperative, since Cancel only signals the token passed to the handler,
		// and that is why the warning says the current step finishes first. Nothing happens when
		// no operation is running.
		if (CurrentTaskController is { } CTS)
		{
			Logger.Warning("Cancellation has been requested and will begin once the current operation completes.");
			CTS.Cancel();
		}
	}

	private async void PART_Next_Click(object sender, RoutedEventArgs e)
	{
		// Prevent event bubbling
		e.Handled = true;
		
		// From Connect, the wizard shows Verify while VerifyHandler runs. It then goes to
		// Configure on true, or back to Connect on false, on an exception or when no handler is
		// set, because InvokeTaskAsync returns false in all three cases. From Configure, it moves
		// to Execute and stays there whatever the result. On Verify and Execute, a click does
		// nothing.
		switch (Page)
		{
			case UniversalWizardPage.Connect:
				
				// Switch to verify page
				Page = UniversalWizardPage.Verify;

				// Perform verify operation
				if (await StartVerifyAsync().ContinueOnThisThread())
				{
					// Switch to next page
					Page = UniversalWizardPage.Configure;
				}
				else
				{
					// Revert
					Page = UniversalWizardPage.Connect;
				}

				break;

			case UniversalWizardPage.Verify:
				
				// not an option

				break;

			case UniversalWizardPage.Configure:
				
				// Switch to execute page
				Page = UniversalWizardPage.Execute;
				
				// Perform execute operation
				await StartExecuteAsync().ContinueOnThisThread();

				break;
			
			case UniversalWizardPage.Execute:
				
				// not an option

				break;
		}
	}

	private void PART_Back_Click(object sender, RoutedEventArgs e)
	{
		// Prevent event bubbling
		e.Handled = true;
		
		// Only Configure and Execute can step back, to Connect and Configure respectively; on
		// Connect and Verify a click leaves Page unchanged.
		switch (Page)
		{
			case UniversalWizardPage.Connect:
				
				// not allowed

				break;

			case UniversalWizardPage.Verify:
				
				// not allowed

				break;

			case UniversalWizardPage.Configure:
				
				// Switch to previous page
				Page = UniversalWizardPage.Connect;

				break;
			
			case UniversalWizardPage.Execute:
				
				// Switch to previous page
				Page = UniversalWizardPage.Configure;

				break;
		}
	}

	/// <summary>
	/// The lambda lets InvokeTaskAsync toggle this page's busy flag without knowing which page it
	/// serves.
	/// </summary>
	Task<bool> StartVerifyAsync()
	{
		// Launch a new task and return it's result
		return InvokeTaskAsync(VerifyHandler, x => Page_Verify_IsBusy = x);
	}
	
	Task<bool> StartExecuteAsync()
	{
		// Launch a new task and return it's result
		return InvokeTaskAsync(ExecuteHandler, x => Page_Execute_IsBusy = x);
	}


	/// <summary>
	/// Returns false when Handler is null, when it throws, or when it returns false. The busy flag
	/// and controller are set before Task.Run, so Stop can cancel as soon as the work starts. The
	/// awaits resume through ContinueOnThisThread before dependency properties are set again, and
	/// WPF allows that only from the thread that owns the control.
	/// </summary>
	private async Task<bool> InvokeTaskAsync(Func<UniversalWizardEventArgs, Task<bool>>? Handler, Action<bool> SetBusy)
	{
		// Initialize locals
		UniversalWizardEventArgs Args;
		bool ret = false;

		// Perform operation
		if (Handler is {})
		{
			// After the handler finishes or fails, the source is cancelled, the controller is
			// reset to null and the busy flag is cleared, in that order, before the using block
			// disposes the source.
			using (var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource())
			{
				Args = new(CTS);
				
				Task<bool>? task = null;
				// Task.Run keeps even the synchronous start of the handler off the UI thread; the
				// handler gets Args, which carries this block's token source.
				try
				{
					// Set busy
					SetBusy(true);

					// Expose controller
					CurrentTaskController = Args.Controller;

					// Launch a new task and return it's result
					task = Task.Run<bool>(() => Handler(Args));

					// Expose task
					CurrentTask = task;

					// Wait for the task to complete
					ret = await task.ContinueOnThisThread();
				}
				catch (Exception Error)
				{
					// Handler exceptions, including cancellation exceptions, are logged and leave
					// ret false, so callers see a failure instead of an exception.
					Logger.Error(Error);
				}

				// Always do this
				await CTS.CancelAsync().DefaultAwait();
				
				// Remove controller
				CurrentTaskController = null;

				// Remove busy
				SetBusy(false);
			}
		}

		// Return result of task
		return ret;
	}

	/// <summary>
	/// Invoked on a thread-pool thread and expected to return true for success; when it is null,
	/// the step is skipped and reported as failed.
	/// </summary>
	public Func<UniversalWizardEventArgs, Task<bool>>? VerifyHandler { get; set; }

	public Func<UniversalWizardEventArgs, Task<bool>>? ExecuteHandler { get; set; }
	
	/// <summary>
	/// The setter passes the read-only key, so outside code can only read this value.
	/// </summary>
	public Task CurrentTask
	{
		get => (Task)GetValue(CurrentTaskProperty.DependencyProperty);
		protected set => SetValue(CurrentTaskProperty, value);
	}
	
	/// <summary>
	/// Non-null only while InvokeTaskAsync is running a handler.
	/// </summary>
	public System.Threading.SafeCancellationTokenSource CurrentTaskController
	{
		get => (System.Threading.SafeCancellationTokenSource)GetValue(CurrentTaskControllerProperty.DependencyProperty);
		protected set => SetValue(CurrentTaskControllerProperty, value);
	}
	
	public UniversalWizardPage Page
	{
		get => (UniversalWizardPage)GetValue(PageProperty);
		set => SetValue(PageProperty, value);
	}
	public object? Page_Connect_Content
	{
		get => GetValue(Page_Connect_ContentProperty);
		set => SetValue(Page_Connect_ContentProperty, value);
	}
	public ImageSource? Page_Connect_Image
	{
		get => (ImageSource?)GetValue(Page_Connect_ImageProperty);
		set => SetValue(Page_Connect_ImageProperty, value);
	}
	public bool Page_Connect_IsBusy
	{
		get => (bool)GetValue(Page_Connect_IsBusyProperty);
		set => SetValue(Page_Connect_IsBusyProperty, value);
	}
	public string? Page_Connect_Title
	{
		get => (string?)GetValue(Page_Connect_TitleProperty);
		set => SetValue(Page_Connect_TitleProperty, value);
	}
	public object? Page_Verify_Content
	{
		get => GetValue(Page_Verify_ContentProperty);
		set => SetValue(Page_Verify_ContentProperty, value);
	}
	public ImageSource? Page_Verify_Image
	{
		get => (ImageSource?)GetValue(Page_Verify_ImageProperty);
		set => SetValue(Page_Verify_ImageProperty, value);
	}
	public bool Page_Verify_IsBusy
	{
		get => (bool)GetValue(Page_Verify_IsBusyProperty);
		set => SetValue(Page_Verify_IsBusyProperty, value);
	}
	public string? Page_Verify_Title
	{
		get => (string?)GetValue(Page_Verify_TitleProperty);
		set => SetValue(Page_Verify_TitleProperty, value);
	}
	public object? Page_Configure_Content
	{
		get => GetValue(Page_Configure_ContentProperty);
		set => SetValue(Page_Configure_ContentProperty, value);
	}
	public ImageSource? Page_Configure_Image
	{
		get => (ImageSource?)GetValue(Page_Configure_ImageProperty);
		set => SetValue(Page_Configure_ImageProperty, value);
	}
	public bool Page_Configure_IsBusy
	{
		get => (bool)GetValue(Page_Configure_IsBusyProperty);
		set => SetValue(Page_Configure_IsBusyProperty, value);
	}
	public string? Page_Configure_Title
	{
		get => (string?)GetValue(Page_Configure_TitleProperty);
		set => SetValue(Page_Configure_TitleProperty, value);
	}
	public object? Page_Execute_Content
	{
		get => GetValue(Page_Execute_ContentProperty);
		set => SetValue(Page_Execute_ContentProperty, value);
	}
	public ImageSource? Page_Execute_Image
	{
		get => (ImageSource?)GetValue(Page_Execute_ImageProperty);
		set => SetValue(Page_Execute_ImageProperty, value);
	}
	public bool Page_Execute_IsBusy
	{
		get => (bool)GetValue(Page_Execute_IsBusyProperty);
		set => SetValue(Page_Execute_IsBusyProperty, value);
	}
	public string? Page_Execute_Title
	{
		get => (string?)GetValue(Page_Execute_TitleProperty);
		set => SetValue(Page_Execute_TitleProperty, value);
	}
	/// <summary>
	/// Reads with an as-cast, so a non-string value comes back as null instead of throwing as the
	/// direct casts above would.
	/// </summary>
	public string? Title1
	{
		get => GetValue(Title1Property) as string;
		set => SetValue(Title1Property, value);
	}
	public string? Title2
	{
		get => GetValue(Title2Property) as string;
		set => SetValue(Title2Property, value);
	}
}
