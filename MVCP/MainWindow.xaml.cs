/*
 * Keeps a list of the distinct clipboard texts it has seen and lets the user copy any of them
 * back, from a window that hides to a tray icon. A BackgroundWorker loops without end: each run
 * starts an STA thread that reads the clipboard on the UI dispatcher and then sleeps, and the
 * completion handler starts the worker again. Selecting an entry puts its text back on the
 * clipboard, and because the list already holds that text, the next poll adds nothing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ClipboardLibrary;
using System.Drawing;
using System.Windows.Forms;

namespace MVCP {
    public partial class MainWindow : Window {
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private Thread t;
        private ListBoxItem li = new ListBoxItem();
        private ClipboardFunction clipfunc = new ClipboardFunction();
        private DB clipDB = new DB();
        private NotifyIcon ni = new NotifyIcon();
        public MainWindow() {
            InitializeComponent();
            System.Windows.Rect desktopWorkingArea = System.Windows.SystemParameters.WorkArea;
            // Puts the window in the bottom-right corner of the work area, so a work area ending
            // at 1920 with a 400-wide window gives Left = 1520.
            this.Left = desktopWorkingArea.Right - this.Width;
            this.Top = desktopWorkingArea.Bottom - this.Height;
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();

            showTrayIcon();
        }

        private void showTrayIcon() {
            this.ni.Icon = MVCP.Properties.Resources.clipboard;
            this.Icon = MVCP.Properties.Resources.clipboard.ToImageSource();
            this.ni.Visible = true;
            this.ni.BalloonTipText = "Double click this icon to open Multivalued Clipboard.";
            this.ni.Text = "Multivalued Clipboard";
            // Double-clicking the tray icon undoes the hide that minimizing causes and restores
            // the normal state.
            this.ni.DoubleClick += delegate(object sender, EventArgs args) {
                Show();
                WindowState = WindowState.Normal;
            };
            this.Closed += delegate(object sender, EventArgs args) {
                ni.Dispose();
            };
        }
        protected override void OnStateChanged(EventArgs e) {
            if (WindowState == System.Windows.WindowState.Minimized)
                Hide();

            base.OnStateChanged(e);
        }
        private void threadInit() {
            this.Dispatcher.Invoke(() => {
                try {
                    // Skips text already in the list and text that is empty or only whitespace;
                    // any exception while reading is ignored, so that poll simply adds nothing.
                    if (!(listBox1.Items.Contains(System.Windows.Clipboard.GetText())
                        || System.Windows.Clipboard.GetText().Trim().Length <= 0)) {
                        listBox1.Items.Add(System.Windows.Clipboard.GetText());
                    }
                } catch (Exception) { }
            });
            // The sleep runs outside the dispatcher call, so it limits polling to about once a
            // second without blocking the UI.
            Thread.Sleep(1000);
        }

        [STAThread]
        private async void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (listBox1.SelectedValue == null)
                return;
            System.Windows.Clipboard.SetText(listBox1.SelectedValue.ToString());
            this.Title = "Copied! Now Paste it";
            // Waits without blocking the UI thread, so the window repaints with the new title.
            await System.Threading.Tasks.Task.Delay(1000);
            this.Title = "Multivalued Clipboard (Text Only Version)";
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e) {
        }

        void worker_DoWork(object sender, DoWorkEventArgs e) {
            t = new Thread(this.threadInit);
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Join keeps DoWork running until the poll and its sleep finish, so the worker
            // completes once per poll.
            t.Join();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Restarting here keeps the poll loop running for the life of the window.
            if(!worker.IsBusy)
                worker.RunWorkerAsync();
        }

        private void button1_Click(object sender, RoutedEventArgs e) {
            Hide();
            // Hiding rather than closing keeps polling going, and the balloon tip is shown with a
            // 5000 ms timeout.
            ni.ShowBalloonTip(5000, "Multivalued Clipboard is still running", "Double-click this icon to re-open it.", ToolTipIcon.Info);
        }

        private void button2_Click(object sender, RoutedEventArgs e) {
            new AboutBox1().ShowDialog();
        }
    }
}
