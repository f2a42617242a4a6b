/*
 * Registers the wizard's dependency properties: two read-only keys for the running task and its
 * cancellation source, the selected page, a content, image, busy flag and title for each of the
 * four pages, and two wizard-level titles. The CLR wrappers in the navigation part read and write
 * these fields, so each nameof argument must match a wrapper property of the same name and type.
 * Every registration attaches a static PropertyChanged callback from the nested helper classes.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace UniversalMigrator.Wpf;

public partial class UniversalWizard
{
	/// <summary>
	/// Read-only registration: only code holding this key can set the value, which the protected
	/// CurrentTask setter does, while readers go through the key's DependencyProperty. The
	/// Task.CompletedTask default means the getter returns a finished task rather than null before
	/// any operation has run.
	/// </summary>
	public static readonly DependencyPropertyKey CurrentTaskProperty = DependencyProperty.RegisterReadOnly(nameof(CurrentTask), typeof(Task), typeof(UniversalWizard), new(Task.CompletedTask, Page_Helpers.PropertyChanged));

	/// <summary>
	/// No default value is given, so this reads as null until InvokeTaskAsync exposes a source and
	/// reads as null again after it finishes; the Stop and window-close handlers test for null
	/// before cancelling.
	/// </summary>
	public static readonly DependencyPropertyKey CurrentTaskControllerProperty = DependencyProperty.RegisterReadOnly(nameof(CurrentTaskController), typeof(System.Threading.SafeCancellationTokenSource), typeof(UniversalWizard), new(Page_Helpers.PropertyChanged));

	/// <summary>
	/// Starts on Connect; the Next and Back click handlers move between the four pages only by
	/// assigning this property.
	/// </summary>
	public static readonly DependencyProperty PageProperty = DependencyProperty.Register(nameof(Page), typeof(UniversalWizardPage), typeof(UniversalWizard), new(UniversalWizardPage.Connect, Page_Helpers.PropertyChanged));

	/// <summary>
	/// Content properties are typed object, so a page can hold any element or data item; they read
	/// as null until assigned.
	/// </summary>
	public static readonly DependencyProperty Page_Connect_ContentProperty = DependencyProperty.Register(nameof(Page_Connect_Content), typeof(object), typeof(UniversalWizard), new(Page_Connect_Content_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Connect_ImageProperty = DependencyProperty.Register(nameof(Page_Connect_Image), typeof(ImageSource), typeof(UniversalWizard), new(Page_Connect_Image_Helpers.PropertyChanged));

	/// <summary>
	/// Busy flags default to false; InvokeTaskAsync sets the Verify and Execute flags to true while
	/// a handler runs and back to false afterwards, while the Connect and Configure flags are never
	/// set by the navigation code.
	/// </summary>
	public static readonly DependencyProperty Page_Connect_IsBusyProperty = DependencyProperty.Register(nameof(Page_Connect_IsBusy), typeof(bool), typeof(UniversalWizard), new(false, Page_Connect_IsBusy_Helpers.PropertyChanged));

	/// <summary>
	/// Title and image properties have no default value and read as null until assigned.
	/// </summary>
	public static readonly DependencyProperty Page_Connect_TitleProperty = DependencyProperty.Register(nameof(Page_Connect_Title), typeof(string), typeof(UniversalWizard), new(Page_Connect_Title_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Verify_ContentProperty = DependencyProperty.Register(nameof(Page_Verify_Content), typeof(object), typeof(UniversalWizard), new(Page_Verify_Content_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Verify_ImageProperty = DependencyProperty.Register(nameof(Page_Verify_Image), typeof(ImageSource), typeof(UniversalWizard), new(Page_Verify_Image_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Verify_IsBusyProperty = DependencyProperty.Register(nameof(Page_Verify_IsBusy), typeof(bool), typeof(UniversalWizard), new(false, Page_Verify_IsBusy_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Verify_TitleProperty = DependencyProperty.Register(nameof(Page_Verify_Title), typeof(string), typeof(UniversalWizard), new(Page_Verify_Title_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Configure_ContentProperty = DependencyProperty.Register(nameof(Page_Configure_Content), typeof(object), typeof(UniversalWizard), new(Page_Configure_Content_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Configure_ImageProperty = DependencyProperty.Register(nameof(Page_Configure_Image), typeof(ImageSource), typeof(UniversalWizard), new(Page_Configure_Image_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Configure_IsBusyProperty = DependencyProperty.Register(nameof(Page_Configure_IsBusy), typeof(bool), typeof(UniversalWizard), new(false, Page_Configure_IsBusy_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Configure_TitleProperty = DependencyProperty.Register(nameof(Page_Configure_Title), typeof(string), typeof(UniversalWizard), new(Page_Configure_Title_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Execute_ContentProperty = DependencyProperty.Register(nameof(Page_Execute_Content), typeof(object), typeof(UniversalWizard), new(Page_Execute_Content_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Execute_ImageProperty = DependencyProperty.Register(nameof(Page_Execute_Image), typeof(ImageSource), typeof(UniversalWizard), new(Page_Execute_Image_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Execute_IsBusyProperty = DependencyProperty.Register(nameof(Page_Execute_IsBusy), typeof(bool), typeof(UniversalWizard), new(false, Page_Execute_IsBusy_Helpers.PropertyChanged));

	public static readonly DependencyProperty Page_Execute_TitleProperty = DependencyProperty.Register(nameof(Page_Execute_Title), typeof(string), typeof(UniversalWizard), new(Page_Execute_Title_Helpers.PropertyChanged));

	/// <summary>
	/// Title1 and Title2 belong to the wizard as a whole rather than to any page.
	/// </summary>
	public static readonly DependencyProperty Title1Property = DependencyProperty.Register(nameof(Title1), typeof(string), typeof(UniversalWizard), new(Title1_Helpers.PropertyChanged));

	public static readonly DependencyProperty Title2Property = DependencyProperty.Register(nameof(Title2), typeof(string), typeof(UniversalWizard), new(Title2_Helpers.PropertyChanged));
}
