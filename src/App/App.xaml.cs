/*
 * Shows a tray icon with an exit menu and keeps the main window in the top-right corner of the
 * primary screen. The tray objects are built once, on the first activation, and disposed on exit.
 * Display changes and the menu click are passed to the dispatcher, which calls the helpers that
 * move or close the window.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;

namespace QuataVo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Set on the first OnActivated call, so that later activations do not add more tray icons.
        /// </summary>
        bool isInit;

        NotifyIcon trayIcon;
        ContextMenuStrip ctMenu;
        ToolStripMenuItem tsmiExit;

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            lock (this)
            {
                if (!isInit)
                {
                    isInit = true;


                    // Lets the window move back to the corner after the resolution changes.
                    SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;

                    ctMenu = new ContextMenuStrip();

                    tsmiExit = new ToolStripMenuItem("&Beenden");
                    tsmiExit.Click += tsmiExit_Click;
                    ctMenu.Items.Add(tsmiExit);

                    trayIcon = new NotifyIcon();
                    trayIcon.Icon = QuataVo.Properties.Resources.QuataVoIco;
                    trayIcon.ContextMenuStrip = ctMenu;
                    trayIcon.Visible = true;
                }
            }


        }
        protected override void OnExit(ExitEventArgs e)
        {

            if (tsmiExit != null) tsmiExit.Dispose();
            if (ctMenu != null) ctMenu.Dispose();
            if (trayIcon != null)
            {
                // Hiding the icon first removes it from the notification area straight away.
                trayIcon.Visible = false;
                trayIcon.Dispose();
            }

            base.OnExit(e);
 
        }


        void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {

            // SystemEvents may raise this on another thread, and window properties must be set on
            // the UI thread.
            Dispatcher.Invoke(new Action(SetVals));
        }

        void tsmiExit_Click(object sender, EventArgs e)
        {
            Dispatcher.Invoke(new Action(Close));
        }
        void Close()
        {
            MainWindow.Close();
        }
        void SetVals()
        {
            // For example, with a screen 1920 wide and a window 200 wide, Left is 1720.
            MainWindow.Left = SystemParameters.PrimaryScreenWidth - MainWindow.Width;
            MainWindow.Top = 0;

        }
    }
}
