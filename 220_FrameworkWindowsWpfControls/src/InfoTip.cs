/*
 * HeaderedContentControl subclass that adds no members; its behaviour is entirely inherited.
 */
using System.Windows.Controls;

namespace Framework.Windows.Wpf.Controls
{
    public class InfoTip : HeaderedContentControl
    {
    }
}
