/*
 * Builds the lists of extension controls that a view binds to, split into all, enabled, disabled
 * and a stacked list. Each list also has a copy narrowed by a search box. The constructor stores
 * the shared extension collection and a predicate, subscribes to its own property changes and
 * fills every list once. Refresh rebuilds the lists on each SearchText change, and on any other
 * call. Changes to the extension collection or to control visibility show up only when Refresh
 * runs.
 */
using PostSharp.Patterns.Model;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace UniversalMigrator.Wpf
	{
	/// <summary>
	/// The aspect makes setters raise PropertyChanged, which the constructor's subscription depends
	/// on to catch SearchText edits.
	/// </summary>
	[NotifyPropertyChanged]
	public class ExtensionViewDataModel : DisplayClass
		{
		protected ObservableCollection<MainWindowExtenderInstance> Extensions { get; }
		/// <summary>
		/// Chooses which extensions this view covers; the location constructor passes a test on
		/// Location.
		/// </summary>
		protected Func<MainWindowExtenderInstance , bool> Filter { get; }

		private void This_PropertyChanged(System.Object sender , System.ComponentModel.PropertyChangedEventArgs e)
			{
			// Only SearchText edits trigger a rebuild; the list properties' own notifications are
			// ignored here.
			if ( e.PropertyName == "SearchText" )
				{
				SearchText_Changed(sender , e);
				}
			}

		private void SearchText_Changed(System.Object sender , System.ComponentModel.PropertyChangedEventArgs e)
			{
			Refresh();
			}

		/// <summary>
		/// Refresh replaces these collections with new instances rather than editing them, so bound
		/// views pick them up through the property change notification.
		/// </summary>
		public ObservableCollection<Control> All { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> All_Filtered { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> Enabled { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> Enabled_Filtered { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> Disabled { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> Disabled_Filtered { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> Stack { get; private set; } = new ObservableCollection<Control>();
		public ObservableCollection<Control> Stack_Filtered { get; private set; } = new ObservableCollection<Control>();


		public String SearchText { get; set; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			{
			return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Enabled , "Enabled").Postfix.AddExpression(Disabled , "Disabled");
			}

		public void Refresh()
			{
			String[] SearchTerms = SearchText.SplitSpace(StringSplitOptions.RemoveEmptyEntries);

			// Hidden controls are dropped before every split, so no list or filtered list holds
			// them.
			var Source = Extensions.Where(Filter).Where(x => x.Instance.Visibility == Visibility.Visible).ToList();
			var Enabled_Source = Source.Where(x => x.Instance.IsEnabled).ToList();
			var Disabled_Source = Source.Where(x => x.Instance.IsEnabled == false).ToList();
			// Enabled controls come first, then disabled ones, each group in source order.
			var Stack_Source = (new List<MainWindowExtenderInstance>[] { Enabled_Source , Disabled_Source}).SelectMany().ToList();

			All = Source.Select(x => x.Instance).ToObservableCollection();
			Enabled = Enabled_Source.Select(x => x.Instance).ToObservableCollection();
			Disabled = Disabled_Source.Select(x => x.Instance).ToObservableCollection();
			Stack = Stack_Source.Select(x => x.Instance).ToObservableCollection();

			All_Filtered = FilterControls(Source , SearchText , SearchTerms);
			Enabled_Filtered = FilterControls(Enabled_Source , SearchText , SearchTerms);
			Disabled_Filtered = FilterControls(Disabled_Source , SearchText , SearchTerms);
			Stack_Filtered = FilterControls(Stack_Source , SearchText , SearchTerms);
			}

		internal static ObservableCollection<Control> FilterControls(IEnumerable<MainWindowExtenderInstance> Source , String SearchText , IEnumerable<String> SearchTerms)
			{
			// A blank search keeps every item; otherwise every term must appear case-insensitively
			// in some name. For example, "ex im" matches an item named "Excel Import".
			return Source.Where(x => SearchText.IsBlank() || SearchTerms.All(y => x.Names.SelectMany().Any(z => z.Contains(y , StringComparison.InvariantCultureIgnoreCase)))).Select(x => x.Instance).ToObservableCollection();
			}

		/// <summary>
		/// Keeps the extensions placed at Location.
		/// </summary>
		public ExtensionViewDataModel(ObservableCollection<MainWindowExtenderInstance> Extensions , MainWindowExtenderLocation Location) : this(Extensions , x => x.Location == Location)
			{
			}

		public ExtensionViewDataModel(ObservableCollection<MainWindowExtenderInstance> Extensions , Func<MainWindowExtenderInstance , Boolean> Filter) : base()
			{
			this.Extensions = Extensions;
			this.Filter = Filter;

			if ( this is INotifyPropertyChanged This )
				{
				This.PropertyChanged += This_PropertyChanged;
				}

			// Fills the lists at construction so bindings have data before any search is typed.
			Refresh();
			}
		}
	}
