using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using TalnoNor.Client.Model;
using TalnoNor.Controls;
using TalnoNor.Localization;
using TalnoNor.Manager;
using TalnoNor.Manager.Diagnostics;
using System.Windows.Media.Animation;
using TalnoNor.Manager.WGUpdateService;
using WGUpdateServiceLib.Client.Cache;
using TalnoNor.Control.ShortCutsMenue;

namespace TalnoNor
{
    public partial class MainWindow : Window
    {
    }
}
