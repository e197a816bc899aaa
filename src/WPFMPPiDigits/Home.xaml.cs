using System.Windows.Controls;

namespace WPFMPPiDigits
{
    /// <summary>
    /// Interaction logic for Home.xaml
    /// </summary>
    public partial class Home : Page
    {
        public Home()
        {
            InitializeComponent();
        }
    }
}
