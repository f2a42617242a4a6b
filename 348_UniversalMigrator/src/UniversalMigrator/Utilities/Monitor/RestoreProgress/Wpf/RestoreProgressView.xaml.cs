/*
 * Hosts a RestoreProgressModel and forwards start, stop and metric updates to it, while handling
 * three commands raised from its rows. The two copy handlers turn one row or a collection of rows
 * into SELECT lines on the clipboard. The log handler opens a non-modal window with a row's
 * Task_Log.
 */
namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Wpf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

partial class RestoreProgressView : UserControl
{
    public RestoreProgressModel Model { get; } = new RestoreProgressModel();

    public RestoreProgressView()
    {
        this.InitializeComponent();
    }

    public void Reset()
    {
        this.Model.Start();
    }

    public void Stop()
    {
        this.Model.Stop();
    }

    public void Apply(MetricResult Input)
    {
        this.Model.Apply(Input);
    }

    void Data_Long_Copy_Executed(object sender, ExecutedRoutedEventArgs e)
    {
        e.Handled = true;

        // The parameter may be a single row or a collection of rows; anything else leaves Group
        // null, and Group goes through EmptyIfNull before the loop.
        IEnumerable<LongRowModel> Group = null;

        if (e.Parameter is LongRowModel Model)
        {
            Group = [Model];
        }
        else if (e.Parameter is IEnumerable<LongRowModel> Items)
        {
            Group = Items;
        }

        StringBuilder Buffer = new StringBuilder();

        foreach (var Settings in Group.EmptyIfNull())
        {
            // One line per row, for example table Orders with Id 7 gives SELECT * FROM Orders
            // WHERE Id = '7'.
            Buffer.AppendLine($"SELECT * FROM {Settings.Table.Name} WHERE Id = '{Settings.Id}'");
        }

        SafeClipboard.Instance.SetIfNotBlank(Buffer.ToString());
    }

    void Data_Error_Copy_Executed(object sender, ExecutedRoutedEventArgs e)
    {
        e.Handled = true;

        IEnumerable<ErrorModel> Group = null;

        if (e.Parameter is ErrorModel Model)
        {
            Group = [Model];
        }
        else if (e.Parameter is IEnumerable<ErrorModel> Items)
        {
            Group = Items;
        }

        StringBuilder Buffer = new StringBuilder();

        foreach (var Settings in Group.EmptyIfNull())
        {
            // Error rows are matched by reference code rather than by Id.
            Buffer.AppendLine($"SELECT * FROM {Settings.Table.Name} WHERE Error_ReferenceCode = '{Settings.ReferenceCode}'");
        }

        SafeClipboard.Instance.SetIfNotBlank(Buffer.ToString());
    }

    void Data_View_Log_Executed(object sender, ExecutedRoutedEventArgs e)
    {
        e.Handled = true;

        // A parameter that is not a RowModelBase is ignored, though the event is still marked
        // handled.
        if (e.Parameter is RowModelBase Model)
        {
            using StringWriter Buffer = new StringWriter();

            var SQL = $"SELECT * FROM {Model.Table.Name} WHERE Id ='{Model.Id}'";

            Buffer.WriteLine("Task_Log for:");
            Buffer.WriteLine(SQL);
            Buffer.WriteLine();
            Buffer.WriteLine(Model.Task_Log);

            // The window sizes to its text and is owned by the window hosting this view, so it
            // opens centred over that window; Show keeps it non-modal.
            Window Popup = new Window()
            {
                Title = SQL,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Window.GetWindow(this),
            };

            TextBox Box = new TextBox()
            {
                IsReadOnly = true,
                Text = Buffer.ToString(),
                VerticalContentAlignment = VerticalAlignment.Top,
            };

            Popup.Content = Box;
            Popup.Show();
        }
    }
}
