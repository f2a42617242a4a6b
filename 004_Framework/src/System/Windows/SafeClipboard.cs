using System.Runtime.InteropServices;

namespace System.Windows
{
    /// <summary>
    /// Writes the clipboard, trying again for up to a second while another program holds it open.
    /// </summary>
    public sealed class SafeClipboard
    {
        public static SafeClipboard Instance { get; } = new();

        private SafeClipboard()
        {
        }

        public void Set(string Text)
        {
            for (var Attempt = 1; ; Attempt++)
            {
                try
                {
                    Clipboard.SetDataObject(Text, true);
                    return;
                }
                catch (COMException) when (Attempt < 10)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Leaves the clipboard as it is when the text is null, empty or white space.
        /// </summary>
        public void SetIfNotBlank(string? Text)
        {
            if (Text.IsNotBlank())
            {
                Set(Text!);
            }
        }
    }
}
