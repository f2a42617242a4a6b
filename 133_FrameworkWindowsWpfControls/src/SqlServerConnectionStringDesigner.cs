/*
 * Keeps a SQL Server connection string and its separate settings (server, user, password,
 * database, security flags, timeouts) in two-way sync through WPF dependency properties, and fills
 * a template combo box with the server's databases. Changing the string or any single field
 * rebuilds a SqlConnectionStringBuilder from the current string, applies that one change, and
 * hands the builder to UpdateConnectionString. UpdateConnectionString writes the new string first
 * and then every field that differs, so the field callbacks that fire afterwards see the new
 * string and settle without further changes. Opening the combo box's drop-down queries the server
 * on a worker task and swaps the result into the bound collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Microsoft.Data.SqlClient;
namespace Framework.Windows.Wpf.Controls
{
	/// <summary>
	/// The template may supply a RadComboBox under this name. Without it, no database list is wired
	/// up and the drop-down handlers never run.
	/// </summary>
	[TemplatePart(Name = "PART_ListDatabases", Type = typeof(RadComboBox))]
	public class SqlServerConnectionStringDesigner : ConnectionStringDesignerBase
	{
		/// <summary>
		/// Defaults for the two timeout properties, also used as fallbacks in their change
		/// callbacks. Once any update runs, they are replaced by the values the builder reads from
		/// the string.
		/// </summary>
		private const int ConnectTimeout_Default = 30;
		private const int CommandTimeout_Default = 120;

		/// <summary>
		/// Like the other connection-string fields below, this is a mirror of one keyword of
		/// ConnectionString, kept in step by UpdateConnectionString.
		/// </summary>
		public static readonly DependencyProperty ConnectionStringConnectTimeoutProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringConnectTimeout),
				typeof(int),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(ConnectTimeout_Default, ConnectionStringConnectTimeoutChanged)
			);

		public static readonly DependencyProperty ConnectionStringCommandTimeoutProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringCommandTimeout),
				typeof(int),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(CommandTimeout_Default, ConnectionStringCommandTimeoutChanged)
			);

		/// <summary>
		/// String fields start as null. After the first update they hold the builder's value, which
		/// is an empty string for a keyword the string does not contain.
		/// </summary>
		public static readonly DependencyProperty ConnectionStringServerProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringServer),
				typeof(string),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringServerChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringUserProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringUser),
				typeof(string),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringUserChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringPasswordProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringPassword),
				typeof(string),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringPasswordChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringDatabaseProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringDatabase),
				typeof(string),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringDatabaseChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringIntegratedSecurityProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringIntegratedSecurity),
				typeof(bool),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringIntegratedSecurityChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringTrustServerCertificateProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringTrustServerCertificate),
				typeof(bool),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringTrustServerCertificateChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringEncryptProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringEncrypt),
				typeof(bool),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringEncryptChanged
				)
			);

		public static readonly DependencyProperty ConnectionStringMultipleActiveResultSetsProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringMultipleActiveResultSets),
				typeof(bool),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringMultipleActiveResultSetsChanged
				)
			);

		/// <summary>
		/// Null means no mandate. A true or false value is forced onto TrustServerCertificate on
		/// every rebuild, overriding both the string and the checkbox property.
		/// </summary>
		public static readonly DependencyProperty ConnectionStringTrustServerCertificateMandateProperty =
			DependencyProperty.Register(
				nameof(ConnectionStringTrustServerCertificateMandate),
				typeof(bool?),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					(bool?)null,
					ConnectionStringTrustServerCertificateMandateChanged
				)
			);

		public static readonly DependencyProperty DatabaseListEnabledProperty =
			DependencyProperty.Register(
				nameof(DatabaseListEnabled),
				typeof(bool),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					true
				)
			);

		/// <summary>
		/// When false (the default), the drop-down list keeps only databases flagged User. The
		/// value is read when the drop-down opens.
		/// </summary>
		public static readonly DependencyProperty DatabaseListSystemEnabledProperty =
			DependencyProperty.Register(
				nameof(DatabaseListSystemEnabled),
				typeof(bool),
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					false
				)
			);

		static SqlServerConnectionStringDesigner()
		{
			// The base class owns ConnectionString. Attaching ConnectionStringChanged here is what
			// makes edits to the raw string flow back into the separate field properties of this
			// control.
			ConnectionStringProperty.OverrideMetadata(
				typeof(SqlServerConnectionStringDesigner),
				new PropertyMetadata(
					ConnectionStringChanged
				)
			);
		}

		/// <summary>
		/// Plain property with no change notification. It holds the last selected entry, so a
		/// refreshed list can reselect an entry with the same name.
		/// </summary>
		public DatabaseJson DatabasesSelected { get; set; }

		/// <summary>
		/// Bound as the combo box's ItemsSource in OnApplyTemplate. It is refreshed in place rather
		/// than replaced, so the binding stays valid.
		/// </summary>
		public ObservableCollection<DatabaseJson> Databases { get; } = [];

		#region Part Declaration

		protected RadComboBox? PART_ListDatabases { get; private set; }

		#endregion

		#region ConnectionStringEditor/Overridden code

		/// <summary>
		/// Looks up the optional combo box part, subscribes to its drop-down and selection events,
		/// and binds it to Databases. Each list refresh then happens lazily when the user opens the
		/// list.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// SqlServerConnectionStringDesigner Part Retrieval

			this.PART_ListDatabases = GetTemplateChild("PART_ListDatabases") as RadComboBox;

			if (this.PART_ListDatabases != null)
			{
				this.PART_ListDatabases.DropDownOpened += PART_ListDatabases_DropDownOpened;
				this.PART_ListDatabases.SelectionChanged += PART_ListDatabases_SelectionChanged;
				this.PART_ListDatabases.ItemsSource = Databases;
			}
		}

		#endregion ConnectionStringEditor/Overridden code

		#region ControlEvents

		private void PART_ListDatabases_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Keeps the combo box's routed SelectionChanged from bubbling on to containing
			// elements as if it were their own selection change.
			e.Handled = true;

			// Takes the first newly added item that is a DatabaseJson. A cleared selection leaves
			// null.
			this.DatabasesSelected =
				e.AddedItems
				.OfType<DatabaseJson>()
				.FirstOrDefault();
		}

		/// <summary>
		/// This handler is attached only when PART_ListDatabases was found, which is what the
		/// null-forgiving use of the part below relies on. Failures inside the query surface as an
		/// empty list, not an exception.
		/// </summary>
		private async void PART_ListDatabases_DropDownOpened(object sender, EventArgs e)
		{
            // Dependency properties are read here on the UI thread, before the work moves to
            // Task.Run, because the worker cannot touch them.
            var CS = this.ConnectionString;
            var IncludeSystem = this.DatabaseListSystemEnabled;
			var d = await Task.Run(() => ListDatabasesAsync(CS, IncludeSystem)).ContinueOnThisThread();
            var SelectedItem = this.DatabasesSelected;
            // Snapshot of the current items, taken before the new ones are added, so that only the
            // old entries are removed afterwards.
            var y = this.Databases.ToList();
            this.Databases.Add(d);
            // Matches on name because the new entries are different objects from the old ones.
            // With no previous selection, or no entry of that name, the selection becomes null.
            this.DatabasesSelected = d.Where(x => x.Name.AsText().Equals(SelectedItem?.Name)).FirstOrDefault();
            // The new selection is set while the old items are still in the list. Removing the old
            // items afterwards therefore does not remove the selected item from the combo box.
            this.PART_ListDatabases!.SelectedItem = this.DatabasesSelected;
			foreach (var x in y)
			{
				this.Databases.Remove(x);
			}
        }

		/// <summary>
		/// Returns the databases on the server named by the given string, sorted by name, ignoring
		/// case. An invalid string or a failed query gives an empty list.
		/// </summary>
		private async Task<List<DatabaseJson>> ListDatabasesAsync(string ConnectionString, bool IncludeSystem)
		{
			var d = new List<DatabaseJson>();

			try
			{
				var Builder = new SqlConnectionStringBuilder(ConnectionString);
				// Clears the catalog so that the query connects to the login's default database
				// instead of the one chosen in the designer.
				Builder.InitialCatalog = "";

				var Helper = new SqlServerHelper() { ConnectionString = Builder.ConnectionString };

				var x = await Helper.Databases.ListAsync().ToListAsync();
				d.AddRange(x);

				// Sorting uses the invariant culture, ignoring case. For example, "master",
				// "Sales" and "archive" come back as archive, master, Sales.
				d = d.OrderBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase).ToList();
			}
			catch (Exception e)
			{
				// Any failure, whether from parsing the string or from connecting, leaves the list
				// empty or partly filled.
				e.Ignore();
			}

			// The system filter runs even after a failure. With the default of false, only entries
			// flagged User remain.
			if (IncludeSystem == false)
			{
				d = d.Where(x => x.Type.HasFlag(SqlDatabaseType.User)).ToList();
			}

            return d;
		}

        #endregion
        #region Database Helper

        /// <summary>
        /// Starts from the current ConnectionString, or from an empty builder when it is null. A
        /// string that does not parse makes the assignment throw an ArgumentException to the
        /// caller.
        /// </summary>
        private static SqlConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
		{
			var Builder = new SqlConnectionStringBuilder();

			if (d.GetValue(ConnectionStringProperty) is string CS)
			{
				Builder.ConnectionString = CS;
			}

			// A non-null mandate overwrites whatever the string says about TrustServerCertificate.
			// This holds on every rebuild, whichever field triggered it.
			if (GetConnectionStringTrustServerCertificateMandate(d) is bool Bool)
			{
				Builder.TrustServerCertificate = Bool;
			}

			return Builder;
		}

		/// <summary>
		/// Reparses the string, applies the mandate, and spreads the result to every field
		/// property. The rewritten string may be normalized by the builder, so it can differ from
		/// the exact text that was typed.
		/// </summary>
		private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				var Builder = GetConnectionStringBuilder(d);

				UpdateConnectionString(d, Builder);
			}
			catch (ArgumentException ex)
			{
				// Text that does not parse yet is kept as typed, and the fields stay as they are.
				ex.Ignore();
			}
		}

		/// <summary>
		/// Each field callback follows the same pattern: rebuild from the current string, set one
		/// keyword, then sync. Edits made to other fields earlier survive because they are already
		/// in the string.
		/// </summary>
		private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.DataSource = e.NewValue as string;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.UserID = e.NewValue as string;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringConnectTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			// The property is an int, so the fallback applies only when the new value is not an
			// int.
			Builder.ConnectTimeout = (e.NewValue as int?) ?? ConnectTimeout_Default;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringCommandTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.CommandTimeout = (e.NewValue as int?) ?? CommandTimeout_Default;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.Password = e.NewValue as string;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringDatabaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			// Null becomes an empty string, which removes the catalog from the resulting string.
			Builder.InitialCatalog = (e.NewValue as string) ?? "";

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringIntegratedSecurityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.IntegratedSecurity = (e.NewValue as bool?) ?? false;

			UpdateConnectionString(d, Builder);
		}

		/// <summary>
		/// Clearing the mandate to null falls back to the current checkbox property. Setting it to
		/// true or false forces that value.
		/// </summary>
		private static void ConnectionStringTrustServerCertificateMandateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.TrustServerCertificate = (e.NewValue as bool?) ?? GetConnectionStringTrustServerCertificate(d);

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringTrustServerCertificateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			// The mandate wins over the new value. For example, with the mandate true and the user
			// setting false, the builder keeps true, and UpdateConnectionString then sets the
			// checkbox back to true.
			Builder.TrustServerCertificate = GetConnectionStringTrustServerCertificateMandate(d) ?? (e.NewValue as bool?) ?? false;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringEncryptChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			// The property is a bool, so the true fallback applies only when the new value is not
			// a bool.
			Builder.Encrypt = (e.NewValue as bool?) ?? true;

			UpdateConnectionString(d, Builder);
		}

		private static void ConnectionStringMultipleActiveResultSetsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var Builder = GetConnectionStringBuilder(d);

			Builder.MultipleActiveResultSets = (e.NewValue as bool?) ?? true;

			UpdateConnectionString(d, Builder);
		}

		/// <summary>
		/// Reads every value from the builder before any write, because each Set below fires a
		/// callback that rebuilds from the string. The string is written first, so those callbacks
		/// parse the new string, reproduce the same values, and stop.
		/// </summary>
		private static void UpdateConnectionString(DependencyObject d, SqlConnectionStringBuilder Builder)
		{
			var ds = Builder.DataSource;
			var user = Builder.UserID;
			var pw = Builder.Password;
			var ic = Builder.InitialCatalog;
			var ii = Builder.IntegratedSecurity;
			var tsc = Builder.TrustServerCertificate;
			// Converts the builder's encrypt option to the bool that the Encrypt property holds.
			var encrypt = (bool)Builder.Encrypt;
			var mb = Builder.MultipleActiveResultSets;
			var ct = Builder.ConnectTimeout;
			var cm = Builder.CommandTimeout;

			var CS = Builder.ConnectionString;

			// The inequality guards skip writes that would not change anything. That keeps the
			// nested callbacks from rewriting values that are already in sync.
			if (GetConnectionString(d) != CS)
			{
				SetConnectionString(d, CS);
			}

			// String comparison here is by value. On the first update, a null field becomes the
			// builder's empty string.
			if (GetConnectionStringServer(d) != ds)
			{
				SetConnectionStringServer(d, ds);
			}

			if (GetConnectionStringUser(d) != user)
			{
				SetConnectionStringUser(d, user);
			}

			if (GetConnectionStringPassword(d) != pw)
			{
				SetConnectionStringPassword(d, pw);
			}

			if (GetConnectionStringDatabase(d) != ic)
			{
				SetConnectionStringDatabase(d, ic);
			}

			if (GetConnectionStringIntegratedSecurity(d) != ii)
			{
				SetConnectionStringIntegratedSecurity(d, ii);
			}

			if (GetConnectionStringTrustServerCertificate(d) != tsc)
			{
				SetConnectionStringTrustServerCertificate(d, tsc);
			}

			if (GetConnectionStringEncrypt(d) != encrypt)
			{
				SetConnectionStringEncrypt(d, encrypt);
			}

			if (GetConnectionStringMultipleActiveResultSets(d) != mb)
			{
				SetConnectionStringMultipleActiveResultSets(d, mb);
			}

			// Timeouts are written back from the builder as well, so an edit to the raw string
			// updates the timeout fields.
			if (GetConnectionStringConnectTimeout(d) != ct)
			{
				SetConnectionStringConnectTimeout(d, ct);
			}

			if (GetConnectionStringCommandTimeout(d) != cm)
			{
				SetConnectionStringCommandTimeout(d, cm);
			}
		}
		#endregion Database Helper

		#region Wrapper GetSet

		/// <summary>
		/// Static accessors taking any DependencyObject, so the static change callbacks can reach
		/// the instance's properties. The casts assume each property still holds its registered
		/// type.
		/// </summary>
		private static string GetConnectionStringServer(DependencyObject d)
		{
			return (string)d.GetValue(ConnectionStringServerProperty);
		}

		private static void SetConnectionStringServer(DependencyObject d, string value)
		{
			d.SetValue(ConnectionStringServerProperty, value);
		}

		private static int GetConnectionStringConnectTimeout(DependencyObject d)
		{
			return (int)d.GetValue(ConnectionStringConnectTimeoutProperty);
		}

		private static void SetConnectionStringConnectTimeout(DependencyObject d, int value)
		{
			d.SetValue(ConnectionStringConnectTimeoutProperty, value);
		}

		private static int GetConnectionStringCommandTimeout(DependencyObject d)
		{
			return (int)d.GetValue(ConnectionStringCommandTimeoutProperty);
		}

		private static void SetConnectionStringCommandTimeout(DependencyObject d, int value)
		{
			d.SetValue(ConnectionStringCommandTimeoutProperty, value);
		}

		private static string GetConnectionStringUser(DependencyObject d)
		{
			return (string)d.GetValue(ConnectionStringUserProperty);
		}

		private static void SetConnectionStringUser(DependencyObject d, string value)
		{
			d.SetValue(ConnectionStringUserProperty, value);
		}

		private static string GetConnectionStringPassword(DependencyObject d)
		{
			return (string)d.GetValue(ConnectionStringPasswordProperty);
		}

		private static void SetConnectionStringPassword(DependencyObject d, string value)
		{
			d.SetValue(ConnectionStringPasswordProperty, value);
		}

		private static string GetConnectionStringDatabase(DependencyObject d)
		{
			return (string)d.GetValue(ConnectionStringDatabaseProperty);
		}

		private static void SetConnectionStringDatabase(DependencyObject d, string value)
		{
			d.SetValue(ConnectionStringDatabaseProperty, value);
		}

		private static bool GetConnectionStringIntegratedSecurity(DependencyObject d)
		{
			return (bool)d.GetValue(ConnectionStringIntegratedSecurityProperty);
		}

		private static void SetConnectionStringIntegratedSecurity(DependencyObject d, bool value)
		{
			d.SetValue(ConnectionStringIntegratedSecurityProperty, value);
		}

		private static bool GetConnectionStringTrustServerCertificate(DependencyObject d)
		{
			return (bool)d.GetValue(ConnectionStringTrustServerCertificateProperty);
		}

		private static void SetConnectionStringTrustServerCertificate(DependencyObject d, bool value)
		{
			d.SetValue(ConnectionStringTrustServerCertificateProperty, value);
		}

		private static bool GetConnectionStringEncrypt(DependencyObject d)
		{
			return (bool)d.GetValue(ConnectionStringEncryptProperty);
		}

		private static void SetConnectionStringEncrypt(DependencyObject d, bool value)
		{
			d.SetValue(ConnectionStringEncryptProperty, value);
		}

		private static bool GetConnectionStringMultipleActiveResultSets(DependencyObject d)
		{
			return (bool)d.GetValue(ConnectionStringMultipleActiveResultSetsProperty);
		}

		private static void SetConnectionStringMultipleActiveResultSets(DependencyObject d, bool value)
		{
			d.SetValue(ConnectionStringMultipleActiveResultSetsProperty, value);
		}

		private static bool? GetConnectionStringTrustServerCertificateMandate(DependencyObject d)
		{
			return (bool?)d.GetValue(ConnectionStringTrustServerCertificateMandateProperty);
		}

		private static void SetConnectionStringTrustServerCertificateMandate(DependencyObject d, bool? value)
		{
			d.SetValue(ConnectionStringTrustServerCertificateMandateProperty, value);
		}

		private static bool GetDatabaseListEnabled(DependencyObject d)
		{
			return (bool)d.GetValue(DatabaseListEnabledProperty);
		}

		private static void SetDatabaseListEnabled(DependencyObject d, bool value)
		{
			d.SetValue(DatabaseListEnabledProperty, value);
		}
		private static bool GetDatabaseListSystemEnabled(DependencyObject d)
		{
			return (bool)d.GetValue(DatabaseListSystemEnabledProperty);
		}

		private static void SetDatabaseListSystemEnabled(DependencyObject d, bool value)
		{
			d.SetValue(DatabaseListSystemEnabledProperty, value);
		}


        /// <summary>
        /// Instance wrappers for bindings and code. Each set goes through the dependency property
        /// and so triggers the matching change callback and a full resync.
        /// </summary>
        public string ConnectionStringServer
		{
			get { return GetConnectionStringServer(this); }
			set { SetConnectionStringServer(this, value); }
		}

		public int ConnectionStringConnectTimeout
		{
			get { return GetConnectionStringConnectTimeout(this); }
			set { SetConnectionStringConnectTimeout(this, value); }
		}

		public int ConnectionStringCommandTimeout
		{
			get { return GetConnectionStringCommandTimeout(this); }
			set { SetConnectionStringCommandTimeout(this, value); }
		}

		public string ConnectionStringUser
		{
			get { return GetConnectionStringUser(this); }
			set { SetConnectionStringUser(this, value); }
		}


		public string ConnectionStringPassword
		{
			get { return GetConnectionStringPassword(this); }
			set { SetConnectionStringPassword(this, value); }
		}


		public string ConnectionStringDatabase
		{
			get { return GetConnectionStringDatabase(this); }
			set { SetConnectionStringDatabase(this, value); }
		}

		public bool ConnectionStringIntegratedSecurity
		{
			get { return GetConnectionStringIntegratedSecurity(this); }
			set { SetConnectionStringIntegratedSecurity(this, value); }
		}

		public bool ConnectionStringTrustServerCertificate
		{
			get { return GetConnectionStringTrustServerCertificate(this); }
			set { SetConnectionStringTrustServerCertificate(this, value); }
		}

		public bool ConnectionStringEncrypt
		{
			get { return GetConnectionStringEncrypt(this); }
			set { SetConnectionStringEncrypt(this, value); }
		}

		public bool ConnectionStringMultipleActiveResultSets
		{
			get { return GetConnectionStringMultipleActiveResultSets(this); }
			set { SetConnectionStringMultipleActiveResultSets(this, value); }
		}

		/// <summary>
		/// Null leaves TrustServerCertificate free. True or false pins it for every later rebuild.
		/// </summary>
		public bool? ConnectionStringTrustServerCertificateMandate
		{
			get { return GetConnectionStringTrustServerCertificateMandate(this); }
			set { SetConnectionStringTrustServerCertificateMandate(this, value); }
		}

		public bool DatabaseListEnabled
		{
			get { return GetDatabaseListEnabled(this); }
			set { SetDatabaseListEnabled(this, value); }
		}

		/// <summary>
		/// Changing this only affects the next time the drop-down is opened.
		/// </summary>
		public bool DatabaseListSystemEnabled
		{
			get { return GetDatabaseListSystemEnabled(this); }
			set { SetDatabaseListSystemEnabled(this, value); }
		}

        #endregion Wrapper GetSet
    }
}
