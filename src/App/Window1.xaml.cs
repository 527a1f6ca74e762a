/*
 * Draws an analog clock whose hands follow the current time and which fades out as the mouse moves
 * closer. After Loaded, a background timer stores DateTime.Now in `now` 25 times a second. It then
 * has the dispatcher call SetVals, which reads the angle properties and Distance to rotate the
 * hands and set Opacity.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Timers;

namespace QuataVo
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        DateTime now;
        Timer timer;

        public double Sekunden
        {
            // Gives 6 degrees per second, counting milliseconds so the hand sweeps, e.g. 15.5 s
            // gives 93°.
            get { return (now.Second + now.Millisecond / 1000.0) * 360 / 60; }
        }
        public double Minuten
        {
            get { return (now.Minute + now.Second / 60.0) * 360 / 60.0; }
        }
        public double Stunden
        {
            // Gives 30 degrees per hour on a 12-hour dial, e.g. 14:30:00 gives (2 + 0.5) × 30 =
            // 75°.
            get { return (now.Hour % 12 + now.Minute / 60.0 + now.Second / 3600.0) * 360 / 12.0; }
        }

        public double Distance
        {
            get
            {
                double x1 = this.Left + this.ActualWidth/2;
                double y1 = this.Top + this.ActualHeight / 2;
                // MousePosition is in device pixels, so dividing by the DPI scale converts it to
                // the window's units, e.g. 1500 px at scale 1.5 gives 1000.
                System.Drawing.Point pt = System.Windows.Forms.Control.MousePosition;
                DpiScale dpi = VisualTreeHelper.GetDpi(this);
                double x2 = pt.X / dpi.DpiScaleX;
                double y2 = pt.Y / dpi.DpiScaleY;
                return Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
            }
        }

        public Window1()
        {
            InitializeComponent();
            this.Left = SystemParameters.PrimaryScreenWidth - this.Width;
            this.Loaded +=new RoutedEventHandler(Window1_Loaded);
        }

        void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            // Ticks every 40 ms, which is 25 updates a second.
            timer = new Timer(1000.0 / 25);
            timer.Elapsed +=new ElapsedEventHandler(timer_Elapsed);
            timer.Enabled = true;

        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            now = DateTime.Now;
            // Elapsed runs on a thread-pool thread, so the UI changes have to go through the
            // dispatcher.
            Dispatcher.Invoke(new Action(SetVals));
        }

        void SetVals()
        {
            rtSek.Angle = Sekunden;
            rtMin.Angle = Minuten;
            rtHour.Angle = Stunden;
            // Opacity rises linearly across this band, e.g. with ActualWidth 200, minDist is 110
            // and maxDist is 300, so d = 205 gives 0.5.
            double minDist = this.ActualWidth/2 * 1.1;
            double maxDist = this.ActualWidth * 1.5;
            double d = Distance;
            if (d <= minDist)
            {
                this.Opacity = 0;
            }
            else if (d > minDist && d < maxDist)
            {
                this.Opacity = (d - minDist) / (maxDist - minDist);
            }
            else this.Opacity = 1;
 
        }
    }
}
