using System.Data.Common;
using System.Windows;
using TpsParser.Data;

namespace Framework.Windows.Wpf.Controls;

/*
 The classes below are needed to make the connection string form designer backward compatible with the legacy Tps app.
 The connection string does not contain the path where tps files reside, instead the path can only be obtained from the parent connection. That is why the connection string form designer is wrapped in something expecting only the tps data folder path.
 
 THIS IS VERY COMPLICATED, AND REQUIRES A REDESIGN OF THE FRAMEWORK TO MAKE IT HAPPEN IN A MUCH SIMPLER WAY. THE VIEWER METADATA IN LEGACY TPS CONTAINED ONLY THE CONNECTION STRING, NOT THE ACTUAL CONNECTION CLASS INSTANCE. NOW THE METADATA SHOULD CONTAIN TYPE NAME OF THE CONNECTION CLASS, BUT THIS IS A MAJOR CHANGE THAT WOULD REQUIRE LOTS OF WORK IN ALL APPS USING TPS.
*/
public class TpsConnectionStringDesigner : ConnectionStringDesignerBase
{
    /// <summary>
    /// Folder path kept in step with the connection string, for callers that store only the folder.
    /// </summary>
    public static readonly DependencyProperty ConnectionStringFolderProperty = DependencyProperty.Register("ConnectionStringFolder", typeof(string), typeof(TpsConnectionStringDesigner), new PropertyMetadata(ConnectionStringFolderChanged));

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
    }

    static TpsConnectionStringDesigner()
    {
        // Hooks the inherited ConnectionString property so edits to it also refresh
        // ConnectionStringFolder.
        ConnectionStringProperty.OverrideMetadata(typeof(TpsConnectionStringDesigner), new PropertyMetadata(ConnectionStringChanged));
    }

    private static string? GetConnectionStringFolder(DependencyObject d)
    {
        return (string?)d.GetValue(ConnectionStringFolderProperty);
    }

    private static void SetConnectionStringFolder(DependencyObject d, string? value)
    {
        d.SetValue(ConnectionStringFolderProperty, value);
    }

    public string? ConnectionStringFolder
    {
        get => GetConnectionStringFolder(this);
        set => SetConnectionStringFolder(this, value);
    }

    /// <summary>
    /// Returns an empty builder when no connection string is set, so a folder can still be applied
    /// to it.
    /// </summary>
    private static TpsConnectionStringBuilder GetConnectionStringBuilder(DependencyObject d)
    {
        TpsConnectionStringBuilder Builder = new TpsConnectionStringBuilder();

        string? ConnectionString = d.GetValue(ConnectionStringProperty) as string;
        if (ConnectionString != null)
        {
            Builder.ConnectionString = ConnectionString;
        }

        return Builder;
    }

    /// <summary>
    /// Reparses the new connection string so the folder property follows any folder it contains.
    /// </summary>
    private static void ConnectionStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            TpsConnectionStringBuilder Builder = GetConnectionStringBuilder(d);

            UpdateConnectionString(d, Builder);
        }
        catch (ArgumentException ex)
        {
            // Text that does not parse yet is kept as typed, and the fields stay as they are.
            ex.Ignore();
        }
    }

    /// <summary>
    /// Applies the new folder to the current connection string, then writes back both the rebuilt
    /// string and the folder as the builder normalizes it.
    /// </summary>
    private static void ConnectionStringFolderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        TpsConnectionStringBuilder Builder = GetConnectionStringBuilder(d);
        Builder.Folder = e.NewValue as string;

        UpdateConnectionString(d, Builder);
    }

    private static void UpdateConnectionString(DependencyObject d, TpsConnectionStringBuilder Builder)
    {
        string? NewConnectionStringFolder = Builder.Folder;
        string NewConnectionString = Builder.ConnectionString;

        // Each write happens only when the value differs, so the change callbacks this triggers
        // find nothing left to change and the two properties do not loop.
        if (GetConnectionString(d) != NewConnectionString)
        {
            SetConnectionString(d, NewConnectionString);
        }

        if (GetConnectionStringFolder(d) != NewConnectionStringFolder)
        {
            SetConnectionStringFolder(d, NewConnectionStringFolder);
        }
    }
}
