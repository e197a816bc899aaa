using System.Windows;
using System.Windows.Input;

namespace WPFMPPiDigits
{
    /// <summary>
    /// A window that is dragged by a left-button press anywhere on its surface.
    /// </summary>
    public class DraggableWindow : Window
    {
        public DraggableWindow()
        {
            this.MouseLeftButtonDown += (o, w) => { this.DragMove(); };
        }
    }
}
