/*
 * Keeps a connection string for an InterSystems Caché server in step with separate dependency
 * properties for its server, user, password, namespace and connect timeout, and fills a drop-down
 * with the databases found on that server. Each field-change callback parses the current
 * connection string into a builder, writes its one new value, and hands the builder to
 * UpdateConnectionString. That method writes the rebuilt string and every field back, but only
 * where a value differs, so the callbacks it sets off settle instead of looping. Opening the
 * drop-down lists the databases on a worker task and then swaps the bound collection's contents.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using InterSystems.Data.CacheClient;
using Telerik.Windows.Controls;

namespace Framework.Windows.Wpf.Controls
{
    /// <summary>
    /// Declares the combo box the control template is expected to supply; OnApplyTemplate copes
    /// when the template lacks it.
    /// </summary>
    [TemplatePart(Name = "PART_ListDatabases", Type = typeof(RadComboBox))]
    public class InterSystemsCacheConnectionStringDesigner
        : ConnectionStringDesignerBase
    {
        /// <summary>
        /// Bound as the combo box's ItemsSource, so its contents are replaced in place on every
        /// refresh rather than the collection being swapped.
        /// </summary>
        public ObservableCollection<DatabaseJson> Databases { get; } = [];
        /// <summary>
        /// Tracks the last database picked in the combo box and is matched by name when the list is
        /// reloaded.
        /// </summary>
        public DatabaseJson? DatabasesSelected { get; set; }
        protected RadComboBox? PART_ListDatabases { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Null when the template has no such part or it is not a RadComboBox, and then no
            // handlers or source are wired.
            PART_ListDatabases = GetTemplateChild("PART_ListDatabases") as RadComboBox;
            if (PART_ListDatabases is not null)
            {
                PART_ListDatabases.DropDownOpened += PART_ListDatabases_DropDownOpened;
                PART_ListDatabases.SelectionChanged += PART_ListDatabases_SelectionChanged;
                PART_ListDatabases.ItemsSource = Databases;
            }
        }

        private void PART_ListDatabases_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops it from bubbling to parent elements as their own
            // selection change.
            e.Handled = true;
            // A cleared selection has no added items and so sets this to null.
            DatabasesSelected = e.AddedItems.OfType<DatabaseJson>().FirstOrDefault();
        }
        private async void PART_ListDatabases_DropDownOpened(object? sender, EventArgs e)
        {
            // Both dependency property values are read here, before Task.Run, because a
            // DependencyObject may only be read on the thread that owns it.
            var CS = ConnectionString;
            var IncludeSystem = DatabaseListSystemEnabled;
            var N = await Task.Run(() => ListDatabasesAsync(CS, IncludeSystem)).ContinueOnThisThread();
            var SelectedItem = DatabasesSelected;
            // Snapshot of the entries currently shown, so that only these are removed once the new
            // ones are in.
            var L = Databases.ToList();
            // The new entries are appended before the old ones go, so the combo box is never
            // emptied while the selection is moved across.
            Databases.Add(N);
            // The earlier pick is looked up by name among the fresh objects, for example "USER"
            // selected before the reload selects the new "USER" entry; when nothing was selected
            // the name is null and no entry matches, so the selection becomes null.
            DatabasesSelected = N.Where(x => x.Name.AsText().Equals(SelectedItem?.Name)).FirstOrDefault();
            PART_ListDatabases!.SelectedItem = DatabasesSelected;
            // Removing the old entries last means the selected item is already a new object and is
            // not lost with them.
            foreach (var x in L)
            {
                Databases.Remove(x);
            }
        }
        /// <summary>
        /// Runs off the UI thread and only works with the values passed in, never with the
        /// control's properties.
        /// </summary>
        private async Task<List<DatabaseJson>> ListDatabasesAsync(string ConnectionString, bool IncludeSystem)
        {
            var L = new List<DatabaseJson>();
            try
            {
                // The namespace is cleared so that the listing does not depend on the namespace
                // typed in the edited string; the server and the login are kept.
                var csb = new CacheConnectionStringBuilder(ConnectionString)
                {
                    Namespace = "",
                };

                // The helper uses the namespace-free string built above, not the edited one.
                var h = new InterSystemsCacheHelper();
                h.ConnectionString = csb.ConnectionString;

                L.Add(await h.Databases.ListAsync().ToListAsync().DefaultAwait());
                // Sorting ignores case with invariant rules, so "user", "APP" and "Samples" come
                // out as "APP", "Samples", "user".
                L = L.OrderBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase).ToList();
                if (!IncludeSystem)
                {
                    // HasFlag keeps every entry whose type includes the User flag, even when other
                    // flags are set as well.
                    L = L.Where(x => x.Type.HasFlag(InterSystemsCacheDatabaseType.User)).ToList();
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreachable server or a connection string that does not
                // parse, is swallowed and whatever was collected is returned, which is an empty
                // list when the listing itself fails.
                ex.Ignore();
            }
            return L;
        }

        #region DependencyProperty

        /// <summary>
        /// Both the property default and the fallback in ConnectionStringConnectTimeoutChanged use
        /// ConnectTimeout_Default (30).
        /// </summary>
        public static readonly DependencyProperty ConnectionStringConnectTimeoutProperty = DependencyProperty.Register("ConnectionStringConnectTimeout", typeof(int), typeof(InterSystemsCacheConnectionStringDesigner), new(ConnectTimeout_Default, ConnectionStringConnectTimeoutChanged));
        private const int ConnectTimeout_Default = 30;
        public static readonly DependencyProperty ConnectionStringServerProperty = DependencyProperty.Register("ConnectionStringServer", typeof(string), typeof(InterSystemsCacheConnectionStringDesigner), new(ConnectionStringServerChanged));
        public static readonly DependencyProperty ConnectionStringUserProperty = DependencyProperty.Register("ConnectionStringUser", typeof(string), typeof(InterSystemsCacheConnectionStringDesigner), new(ConnectionStringUserChanged));
        public static readonly DependencyProperty ConnectionStringPasswordProperty = DependencyProperty.Register("ConnectionStringPassword", typeof(string), typeof(InterSystemsCacheConnectionStringDesigner), new(ConnectionStringPasswordChanged));
        public static readonly DependencyProperty ConnectionStringDatabaseProperty = DependencyProperty.Register("ConnectionStringDatabase", typeof(string), typeof(InterSystemsCacheConnectionStringDesigner), new(ConnectionStringDatabaseChanged));
        public static readonly DependencyProperty DatabaseListEnabledProperty = DependencyProperty.Register("DatabaseListEnabled", typeof(bool), typeof(InterSystemsCacheConnectionStringDesigner), new(true));
        /// <summary>
        /// System databases are left out of the drop-down unless this is set to true.
        /// </summary>
        public static readonly DependencyProperty DatabaseListSystemEnabledProperty = DependencyProperty.Register("DatabaseListSystemEnabled", typeof(bool), typeof(InterSystemsCacheConnectionStringDesigner), new(false));

        static InterSystemsCacheConnectionStringDesigner()
        {
            // Registers this class's parse callback for the inherited ConnectionString property on
            // instances of this type, so typing a string updates the separate fields.
            ConnectionStringProperty.OverrideMetadata(typeof(InterSystemsCacheConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
        }

        #region Property Setter/Getter

        private static string GetConnectionStringServer(DependencyObject d)
            => (string)d.GetValue(ConnectionStringServerProperty);
        private static void SetConnectionStringServer(DependencyObject d, string? value)
            => d.SetValue(ConnectionStringServerProperty, value);

        private static int GetConnectionStringConnectTimeout(DependencyObject d)
            => (int)d.GetValue(ConnectionStringConnectTimeoutProperty);
        private static void SetConnectionStringConnectTimeout(DependencyObject d, int value)
            => d.SetValue(ConnectionStringConnectTimeoutProperty, value);

        private static string GetConnectionStringUser(DependencyObject d)
            => (string)d.GetValue(ConnectionStringUserProperty);
        private static void SetConnectionStringUser(DependencyObject d, string? value)
            => d.SetValue(ConnectionStringUserProperty, value);

        private static string GetConnectionStringPassword(DependencyObject d)
            => (string)d.GetValue(ConnectionStringPasswordProperty);
        private static void SetConnectionStringPassword(DependencyObject d, string? value)
            => d.SetValue(ConnectionStringPasswordProperty, value);

        private static string GetConnectionStringDatabase(DependencyObject d)
            => (string)d.GetValue(ConnectionStringDatabaseProperty);

        private static void SetConnectionStringDatabase(DependencyObject d, string? value)
            => d.SetValue(ConnectionStringDatabaseProperty, value);

        private static bool GetDatabaseListEnabled(DependencyObject d)
            => (bool)d.GetValue(DatabaseListEnabledProperty);
        private static void SetDatabaseListEnabled(DependencyObject d, bool value)
            => d.SetValue(DatabaseListEnabledProperty, value);

        private static bool GetDatabaseListSystemEnabled(DependencyObject d)
            => (bool)d.GetValue(DatabaseListSystemEnabledProperty);
        private static void SetDatabaseListSystemEnabled(DependencyObject d, bool value)
            => d.SetValue(DatabaseListSystemEnabledProperty, value);

        #endregion

        #region Property Event Callbacks

        public string ConnectionStringServer { get => GetConnectionStringServer(this); set => SetConnectionStringServer(this, value); }
        public int ConnectionStringConnectTimeout { get => GetConnectionStringConnectTimeout(this); set => SetConnectionStringConnectTimeout(this, value); }
        public string ConnectionStringUser { get => GetConnectionStringUser(this); set => SetConnectionStringUser(this, value); }
        public string ConnectionStringPassword { get => GetConnectionStringPassword(this); set => SetConnectionStringPassword(this, value); }
        public string ConnectionStringDatabase { get => GetConnectionStringDatabase(this); set => SetConnectionStringDatabase(this, value); }
        public bool DatabaseListEnabled { get => GetDatabaseListEnabled(this); set => SetDatabaseListEnabled(this, value); }
        public bool DatabaseListSystemEnabled { get => GetDatabaseListSystemEnabled(this); set => SetDatabaseListSystemEnabled(this, value); }
        #endregion

        /// <summary>
        /// Returns an empty builder when ConnectionString holds no string, and otherwise parses it,
        /// which can throw ArgumentException for text that is not yet valid.
        /// </summary>
        private static CacheConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
        {
            var builder = new CacheConnectionStringBuilder();
            if (d.GetValue(ConnectionStringProperty) is string cs)
            {
                builder.ConnectionString = cs;
            }
            return builder;
        }
        /// <summary>
        /// Parses the whole string and pushes every parsed value out to the field properties.
        /// </summary>
        private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var builder = GetConnectionStringBuilder(d);
                UpdateConnectionString(d, builder);
            }
            catch (ArgumentException ex)
            {
                // Text that does not parse yet is kept as typed, and the fields stay as they are.
                ex.Ignore();
            }
        }
        /// <summary>
        /// Each field callback follows the same steps: rebuild from the current string, change one
        /// key, then write everything back.
        /// </summary>
        private static void ConnectionStringServerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            builder.Server = e.NewValue as string;
            UpdateConnectionString(d, builder);
        }
        private static void ConnectionStringUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            builder.User = e.NewValue as string;
            UpdateConnectionString(d, builder);
        }
        private static void ConnectionStringConnectTimeoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            // A missing value falls back to the default of 30 seconds.
            builder.ConnectionTimeout = e.NewValue as int? ?? ConnectTimeout_Default;
            UpdateConnectionString(d, builder);
        }
        private static void ConnectionStringPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            builder.Password = e.NewValue as string;
            UpdateConnectionString(d, builder);
        }
        private static void ConnectionStringDatabaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var builder = GetConnectionStringBuilder(d);
            // The database field maps to the builder's Namespace key, and null is stored as an
            // empty string.
            builder.Namespace = e.NewValue as string ?? "";
            UpdateConnectionString(d, builder);
        }

        /// <summary>
        /// All values are read from the builder before any property is set, because each set runs a
        /// callback that may rebuild the string; comparing first means an already matching property
        /// is left alone and the chain of callbacks stops.
        /// </summary>
        private static void UpdateConnectionString(DependencyObject d, CacheConnectionStringBuilder Builder)
        {
            var ConnectionStringServer = Builder.Server;
            var ConnectionStringUser = Builder.User;
            var ConnectionStringPassword = Builder.Password;
            var ConnectionStringDatabase = Builder.Namespace;
            var ConnectionStringConnectTimeout = Builder.ConnectionTimeout;
            var ConnectionString = Builder.ConnectionString;
            // The string is written before the fields, so the field callbacks this triggers parse
            // the new text.
            if (GetConnectionString(d) != ConnectionString)
            {
                SetConnectionString(d, ConnectionString);
            }
            if (GetConnectionStringServer(d) != ConnectionStringServer)
            {
                SetConnectionStringServer(d, ConnectionStringServer);
            }
            if (GetConnectionStringUser(d) != ConnectionStringUser)
            {
                SetConnectionStringUser(d, ConnectionStringUser);
            }
            if (GetConnectionStringPassword(d) != ConnectionStringPassword)
            {
                SetConnectionStringPassword(d, ConnectionStringPassword);
            }
            if (GetConnectionStringDatabase(d) != ConnectionStringDatabase)
            {
                SetConnectionStringDatabase(d, ConnectionStringDatabase);
            }
            if (GetConnectionStringConnectTimeout(d) != ConnectionStringConnectTimeout)
            {
                SetConnectionStringConnectTimeout(d, ConnectionStringConnectTimeout);
            }
        }
        #endregion
    }
}
