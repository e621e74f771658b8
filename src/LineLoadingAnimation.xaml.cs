/*
 * Drives a storyboard animation and supplies five horizontal offsets for it. When the canvas
 * loads, the control computes the offsets from its own size into a RectanglePoint, whose setters
 * raise change notifications, and then starts the storyboard taken from its resources. After that,
 * visibility changes start or stop the same storyboard. Start and stop are marshalled through the
 * control's dispatcher, so they can be called from other threads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using TalnoNor.Model;
using System.Windows.Threading;

namespace TalnoNor
{
    public partial class LineLoadingAnimation : UserControl
    {
        #region Properties
        public RectanglePoint RectPoint { get; set; }
        Storyboard MainAnimation { get; set; }
        #endregion

        #region Animation control        
        public LineLoadingAnimation()
        {                        
            InitializeComponent();
            RectPoint = new RectanglePoint();
            // The lookup comes after InitializeComponent because the storyboard is a resource
            // defined in the XAML that InitializeComponent loads; FindResource throws if the key
            // is absent.
            this.MainAnimation = (Storyboard)FindResource("MainAnimation");
        }


        public void StopAnimation()
        {
            try
            {
            // Invoke runs the stop synchronously on the control's UI thread; if dispatching
            // throws, the storyboard is stopped directly on the calling thread instead.
            Dispatcher.Invoke(DispatcherPriority.Normal,
                  new Action(() =>
                  {
                      this.MainAnimation.Stop();
                  }));
            }
            catch (Exception)
            {
                this.MainAnimation.Stop();
            }

        }

        public void RunAnimation()
        {
            try
            {
            Dispatcher.Invoke(DispatcherPriority.Normal,
                  new Action(() =>
                  {
                      this.MainAnimation.Begin();
                  }));
            }
            catch (Exception)
            {
                this.MainAnimation.Begin();
            }
        }
        #endregion

        #region Events

        private void MainCanvas_Loaded (object sender, RoutedEventArgs e)
        {
         
            // All five offsets step by ActualHeight + 2 around a base that centres an
            // ActualHeight-wide span on the middle of the width. For example, width 200 and height
            // 10 give a base of 95, so RectPoint1 to RectPoint5 become 119, 107, 95, 83 and 71.
            // The offsets are computed only here, on load, and are not refreshed when the control
            // is resized.
            RectPoint.RectPoint1 = ( this.ActualWidth / 2) - ( this.ActualHeight / 2)           + this.ActualHeight * 2 + 4;
            RectPoint.RectPoint2 = ( this.ActualWidth / 2) - ( this.ActualHeight / 2)           + this.ActualHeight    + 2;
            RectPoint.RectPoint3 = ( this.ActualWidth / 2) - ( this.ActualHeight / 2);           
            RectPoint.RectPoint4 = ( this.ActualWidth / 2) - ( this.ActualHeight / 2)           - this.ActualHeight    - 2;
            RectPoint.RectPoint5 = ( this.ActualWidth / 2) - ( this.ActualHeight / 2)           - this.ActualHeight * 2 - 4;
          
            RunAnimation();
        }


        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Nothing happens until both the canvas and the control are loaded, because
                // MainCanvas_Loaded starts the animation itself. The decision reads this control's
                // own Visibility, and any exception is swallowed.
                if (this.MainCanvas.IsLoaded && this.IsLoaded)
                {
                    if (this.Visibility == Visibility.Collapsed || this.Visibility == Visibility.Hidden)
                    {
                        StopAnimation();
                    }
                    else
                    {
                        RunAnimation();
                    }
                }
            }catch( Exception )
            {

            }

        }
        #endregion
    }
    /// <summary>
    /// Holds the five offsets computed by LineLoadingAnimation. Each setter stores the value and
    /// calls RaisePropertyChanged with the property's name, without comparing it to the old value.
    /// </summary>
    public class RectanglePoint : ViewModelNotify
    {
        #region Properties

        private double rectPoint1;
        public double RectPoint1
        {
            get { return this.rectPoint1; }
            set
            {
                this.rectPoint1 = value;
                RaisePropertyChanged("RectPoint1");
            }
        }

        private double rectPoint2;
        public double RectPoint2
        {
            get { return this.rectPoint2; }
            set
            {
                this.rectPoint2 = value;
                RaisePropertyChanged("RectPoint2");
            }
        }

        private double rectPoint3;
        public double RectPoint3
        {
            get { return this.rectPoint3; }
            set
            {
                this.rectPoint3 = value;
                RaisePropertyChanged("RectPoint3");
            }
        }

        private double rectPoint4;
        public double RectPoint4
        {
            get { return this.rectPoint4; }
            set
            {
                this.rectPoint4 = value;
                RaisePropertyChanged("RectPoint4");
            }
        }


        private double rectPoint5;
        public double RectPoint5
        {
            get { return this.rectPoint5; }
            set
            {
                this.rectPoint5 = value;
                RaisePropertyChanged("RectPoint5");
            }
        }
        #endregion
    }
}
