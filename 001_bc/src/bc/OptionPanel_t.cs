/*
 * Base for option panels: a top-docked, auto-sizing control with window background and padding.
 * Subclasses implement UpdateAppOptions, which receives the options and a CancelEventArgs.
 * Description and Text default to the runtime type name, Icon to a shared resource.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal abstract class OptionPanel_t : UserControl
    {
        private Container components;

        public abstract void UpdateAppOptions(ApplicationOptions_t aOptions,
            CancelEventArgs e);

        /// <summary>
        /// If InitializeComponent throws, the control is disposed before the exception leaves.
        /// </summary>
        public OptionPanel_t()
        {
            var flag = false;
            try
            {
                InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag) base.Dispose(true);
            }
        }

        public virtual string Description
        {
            // The runtime type name; each panel overrides this and Text with its readable label.
            get { return GetType().Name; }
        }

        public virtual Image Icon
        {
            // Creates a new resource manager on every get and loads the "icon" entry of
            // OptionPanel_t's resources.
            get
            {
                return
                    (Image)
                    new ComponentResourceManager(typeof(OptionPanel_t)).GetObject(
                        "icon");
            }
        }

        public override string Text
        {
            get { return GetType().Name; }
        }

        private void DisposeComponents()
        {
            var container = components;
            container?.Dispose();
        }

        private void InitializeComponent()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var windowColor = SystemColors.Window;
            BackColor = windowColor;
            Dock = DockStyle.Top;
            var padding = new Padding(9, 3, 9, 9);
            Padding = padding;
            ResumeLayout(false);
            PerformLayout();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                try
                {
                    // The finally still disposes the base control if disposing components throws.
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            else
                base.Dispose(false);
        }
    }
}
