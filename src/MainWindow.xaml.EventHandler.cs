using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using TalnoNor.Client.Model;
using TalnoNor.Controls;
using TalnoNor.Localization;
using TalnoNor.Manager;
using System.Windows.Media.Animation;

namespace TalnoNor
{
    public partial class MainWindow : Window
    {
    }
}
