/*
 * Declares the wizard's bindable state as WPF dependency properties: the running task and its
 * cancellation source, the busy and navigating flags, the current page, and the content of each
 * page. Read-only properties are written through their DependencyPropertyKey, so only this class
 * and derived classes can change them, while templates and triggers can still read them. The four
 * handler delegates are plain CLR properties that UniversalWizard2.cs calls through
 * InvokeTaskAsync during navigation and execution. Defaults are the Project page, false for both
 * flags, and an already completed CurrentTask.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

public partial class UniversalWizard2
{
    #region Constructors

    #endregion

    #region Events

    #endregion

    #region Handlers

    /// <summary>
    /// A handler returning false keeps the wizard on its page. A null handler, or a call made while
    /// IsBusy is true, is not invoked, and NavigateAsync treats that as passing. Handlers run on a
    /// thread-pool thread and receive a token that Stop or closing the window cancels.
    /// </summary>
    public Func<UniversalWizard2EventArgs, Task<Boolean>>? VerifyProjectHandler { get; set; }
    public Func<UniversalWizard2EventArgs, Task<Boolean>>? VerifyTargetHandler { get; set; }
    public Func<UniversalWizard2EventArgs, Task<Boolean>>? VerifyConfigureHandler { get; set; }
    /// <summary>
    /// Runs after the move from Configure to Execute, and again on each Retry click.
    /// </summary>
    public Func<UniversalWizard2EventArgs, Task<Boolean>>? ExecuteHandler { get; set; }

    #endregion

    #region Properties

    /// <summary>
    /// InvokeTaskAsync sets this to the task it starts and does not clear it afterwards, so it
    /// holds the last task started.
    /// </summary>
    public Task? CurrentTask
    {
        get => (Task?)GetValue(CurrentTaskProperty.DependencyProperty);
        protected set => SetValue(CurrentTaskProperty, value);
    }
    /// <summary>
    /// Non-null only while InvokeTaskAsync is running a handler. The Stop button and the parent
    /// window's Closed event cancel through it.
    /// </summary>
    public SafeCancellationTokenSource? CurrentTaskController
    {
        get => (SafeCancellationTokenSource?)GetValue(CurrentTaskControllerPropertyKey.DependencyProperty);
        protected set => SetValue(CurrentTaskControllerPropertyKey, value);
    }
    /// <summary>
    /// InvokeTaskAsync sets this to true for the length of a handler run and refuses to start
    /// another run while it is true. Because the setter is public, setting it from outside also
    /// blocks handler runs.
    /// </summary>
    public Boolean IsBusy
    {
        get => (Boolean)GetValue(IsBusyProperty);
        set => SetValue(IsBusyProperty, value);
    }
    /// <summary>
    /// Stays true for the whole of NavigateAsync, including the verification and execution calls it
    /// awaits.
    /// </summary>
    public Boolean IsNavigating
    {
        get => (Boolean)GetValue(IsNavigatingProperty);
        protected set => SetValue(IsNavigatingPropertyKey, value);
    }

    /// <summary>
    /// NavigateAsync rewrites this at each step it takes, so bindings see the intermediate pages.
    /// </summary>
    public UniversalWizard2Page Page
    {
        get => (UniversalWizard2Page)GetValue(PageProperty);
        set => SetValue(PageProperty, value);
    }

    /// <summary>
    /// A non-null content value marks a page where forward or backward navigation stops. A page
    /// whose content is null is passed through, and on Next its verification handler still runs.
    /// </summary>
    public Object? Page_Project_Content
    {
        get => GetValue(Page_Project_ContentProperty);
        set => SetValue(Page_Project_ContentProperty, value);
    }
    public Object? Page_Target_Content
    {
        get => GetValue(Page_Target_ContentProperty);
        set => SetValue(Page_Target_ContentProperty, value);
    }
    public Object? Page_Configure_Content
    {
        get => GetValue(Page_Configure_ContentProperty);
        set => SetValue(Page_Configure_ContentProperty, value);
    }
    public Object? Page_Execute_Content
    {
        get => GetValue(Page_Execute_ContentProperty);
        set => SetValue(Page_Execute_ContentProperty, value);
    }
    /// <summary>
    /// This property has no setter. The constructor stores one collection per instance through the
    /// private key, so callers add tabs to that collection rather than replace it.
    /// </summary>
    public ObservableCollection<RadTabItem> Page_Execute_Extensions => (ObservableCollection<RadTabItem>)GetValue(Page_Execute_ExtensionsProperty);

    #endregion

    #region Fields

    /// <summary>
    /// The default is a completed task, so code that reads or awaits CurrentTask before any run
    /// gets a task that has already finished.
    /// </summary>
    public static readonly DependencyPropertyKey CurrentTaskProperty = DependencyProperty.RegisterReadOnly(nameof(CurrentTask), typeof(Task), typeof(UniversalWizard2), new PropertyMetadata(Task.CompletedTask, Page_Helpers.PropertyChanged));
    public static readonly DependencyPropertyKey CurrentTaskControllerPropertyKey = DependencyProperty.RegisterReadOnly(nameof(CurrentTaskController), typeof(SafeCancellationTokenSource), typeof(UniversalWizard2), new PropertyMetadata(Page_Helpers.PropertyChanged));

    public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(Boolean), typeof(UniversalWizard2), new PropertyMetadata(false, IsBusy_Helpers.PropertyChanged));
    private static readonly DependencyPropertyKey IsNavigatingPropertyKey = DependencyProperty.RegisterReadOnly(nameof(IsNavigating), typeof(Boolean), typeof(UniversalWizard2), new PropertyMetadata(false, IsNavigating_Helpers.PropertyChanged));
    /// <summary>
    /// Exposes the read-only property for bindings. Writes still need the private key.
    /// </summary>
    public static readonly DependencyProperty IsNavigatingProperty = IsNavigatingPropertyKey.DependencyProperty;
    public static readonly DependencyProperty PageProperty = DependencyProperty.Register(nameof(Page), typeof(UniversalWizard2Page), typeof(UniversalWizard2), new PropertyMetadata(UniversalWizard2Page.Project, Page_Helpers.PropertyChanged));

    public static readonly DependencyProperty Page_Project_ContentProperty = DependencyProperty.Register(nameof(Page_Project_Content), typeof(Object), typeof(UniversalWizard2), new PropertyMetadata(Page_Project_Content_Helpers.PropertyChanged));
    public static readonly DependencyProperty Page_Target_ContentProperty = DependencyProperty.Register(nameof(Page_Target_Content), typeof(Object), typeof(UniversalWizard2), new PropertyMetadata(Page_Target_Content_Helpers.PropertyChanged));
    public static readonly DependencyProperty Page_Configure_ContentProperty = DependencyProperty.Register(nameof(Page_Configure_Content), typeof(Object), typeof(UniversalWizard2), new PropertyMetadata(Page_Configure_Content_Helpers.PropertyChanged));
    public static readonly DependencyProperty Page_Execute_ContentProperty = DependencyProperty.Register(nameof(Page_Execute_Content), typeof(Object), typeof(UniversalWizard2), new PropertyMetadata(Page_Execute_Content_Helpers.PropertyChanged));
    /// <summary>
    /// There is no default value here, because a collection given as the metadata default would be
    /// shared by every instance. The constructor supplies each instance's collection instead.
    /// </summary>
    private static readonly DependencyPropertyKey Page_Execute_ExtensionsPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Page_Execute_Extensions), typeof(ObservableCollection<RadTabItem>), typeof(UniversalWizard2), new PropertyMetadata());
    public static readonly DependencyProperty Page_Execute_ExtensionsProperty = Page_Execute_ExtensionsPropertyKey.DependencyProperty;

    #endregion

    private static class CurrentTask_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class CurrentTaskController_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    /// <summary>
    /// The change callbacks in these helper classes have empty bodies. Changing one of these
    /// properties therefore runs no extra code beyond WPF's own change notification.
    /// </summary>
    private static class IsBusy_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class IsNavigating_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class Page_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class Page_Project_Content_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class Page_Target_Content_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class Page_Configure_Content_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
    private static class Page_Execute_Content_Helpers
    {
        public static void PropertyChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
