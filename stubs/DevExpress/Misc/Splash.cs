// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraSplashScreen / XtraWaitForm: a modeless wait form with a caption, a description
// and a busy bar, shown over a parent form until CloseForm.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    public class DemoWaitForm : Form
    {
        private readonly Label caption = new Label();
        private readonly Label description = new Label();
        private readonly MarqueeProgressBarControl bar = new MarqueeProgressBarControl();

        public DemoWaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(260, 90);
            BackColor = Color.White;
            caption.SetBounds(12, 8, 236, 22);
            caption.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            caption.Text = "Please Wait";
            description.SetBounds(12, 32, 236, 36);
            description.Text = "Loading ...";
            bar.SetBounds(12, 72, 236, 10);
            Controls.Add(caption);
            Controls.Add(description);
            Controls.Add(bar);
        }

        internal void SetCaption(string text) { caption.Text = text; caption.Refresh(); }
        internal void SetDescription(string text) { description.Text = text; description.Refresh(); }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        private static SplashScreenManager current;
        private readonly Form form;

        private SplashScreenManager(Form form) { this.form = form; }

        /// <summary>The manager of the shown wait form; null when none is shown.</summary>
        public static SplashScreenManager Default { get { return current; } }

        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (current != null)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash form has already been opened.");
                return;
            }
            Form f = (Form)Activator.CreateInstance(splashFormType ?? typeof(XtraWaitForm.DemoWaitForm));
            f.StartPosition = FormStartPosition.Manual;
            Rectangle area = parentForm != null && parentForm.Visible ? parentForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            f.Location = new Point(area.X + (area.Width - f.Width) / 2, area.Y + (area.Height - f.Height) / 2);
            f.TopMost = true;
            current = new SplashScreenManager(f);
            if (parentForm != null && parentForm.Visible) f.Show(parentForm); else f.Show();
            f.Refresh();
        }

        public static void CloseForm()
        {
            SplashScreenManager m = current;
            current = null;
            if (m == null || m.form.IsDisposed) return;
            if (m.form.InvokeRequired) m.form.BeginInvoke(new MethodInvoker(m.form.Close));
            else m.form.Close();
        }

        public void SetWaitFormCaption(string caption)
        {
            Run(delegate { XtraWaitForm.DemoWaitForm w = form as XtraWaitForm.DemoWaitForm; if (w != null) w.SetCaption(caption); else form.Text = caption; });
        }

        public void SetWaitFormDescription(string description)
        {
            Run(delegate { XtraWaitForm.DemoWaitForm w = form as XtraWaitForm.DemoWaitForm; if (w != null) w.SetDescription(description); });
        }

        private void Run(MethodInvoker a)
        {
            if (form.IsDisposed) return;
            if (form.InvokeRequired) form.BeginInvoke(a); else a();
        }
    }
}
