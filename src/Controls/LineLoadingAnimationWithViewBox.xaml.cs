/*
 * Code-behind for a loading-animation user control that only loads the markup defined in its XAML.
 */
using System.Windows.Controls;

namespace TalnoNor.Controls
{
    /// <summary>
    /// Логика взаимодействия для LineLoadingAnimationWithViewBox.xaml
    /// </summary>
    public partial class LineLoadingAnimationWithViewBox : UserControl
    {
        public LineLoadingAnimationWithViewBox()
        {
            InitializeComponent();
        }
    }
}
