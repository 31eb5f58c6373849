/*
 * Attaches balloon-style tooltips to Windows Forms controls through the Win32 common-control
 * tooltip window rather than the Forms ToolTip class. BalloonToolTip keeps a table from each
 * control to its tip text. SetToolTip fills it and hooks each control's handle events, and once a
 * control's handle exists CreateToolTip lazily creates one shared BalloonNativeTooltipWindow and
 * registers the control as a tool with TTM_ADDTOOL. Later text changes go through
 * TTM_UPDATETIPTEXT and removals through TTM_DELTOOL, each naming the tool by the control's handle
 * as built in GetToolInfo. Active and ShowAlways are stored at once and sent to the native window
 * when it exists.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace quaveria.Dranefen.BalloonTip
{
    #region Native Code

    public sealed partial class BalloonNativeMethods
    {
        public partial struct TOOLINFO
        {
            public int cbSize;
            /// <summary>
            /// TTF_ flags; GetToolInfo always adds TTF_IDISHWND, so uId holds a window handle
            /// rather than an application-defined ID.
            /// </summary>
            public int flags;
            public IntPtr hwnd;
            public IntPtr uId;
            /// <summary>
            /// The tooltip control ignores this rectangle when TTF_IDISHWND is set, as it always is
            /// here.
            /// </summary>
            public RECT rect;
            public IntPtr hinst;
            /// <summary>
            /// Marshalled as a platform-default string, matching the ANSI or wide message variants
            /// picked in the BalloonToolTip constructor.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string text;
            public IntPtr lparam;

            public TOOLINFO(int flags)
            {
                this = new TOOLINFO();
                this.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                this.flags = flags;
            }
        }

        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            /// <summary>
            /// Converts a point and size into edge coordinates; for example point (10, 20) with
            /// size (30, 40) gives left 10, top 20, right 40, bottom 60.
            /// </summary>
            public RECT(System.Drawing.Point topLeft, System.Drawing.Size size)
            {
                left = topLeft.X;
                top = topLeft.Y;
                right = topLeft.X + size.Width;
                bottom = topLeft.Y + size.Height;
            }
        }
        /// <summary>
        /// unchecked lets the high-bit value fit into an int, where it becomes negative.
        /// </summary>
        public const int WS_POPUP = unchecked((int)0x80000000);
        /// <summary>
        /// Passed as the insert-after window to SetWindowPos to place a window above all
        /// non-topmost windows.
        /// </summary>
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        [DllImport("user32")]
        public static extern bool SetWindowPos(
            IntPtr hWnd,
            IntPtr hWndInsertAfter,
            int x,
            int y,
            int cx,
            int cy,
            int flags);
        /// <summary>
        /// This overload passes the TOOLINFO by reference, so its address becomes lParam; the next
        /// overload passes plain ints, as TTM_ACTIVATE needs.
        /// </summary>
        [DllImport("user32")]
        public static extern IntPtr SendMessage(
            IntPtr hWnd,
            int Msg,
            int wParam,
            ref TOOLINFO lParam);
        [DllImport("user32")]
        public static extern IntPtr SendMessage(
            IntPtr hWnd,
            int Msg,
            int wParam,
            int lParam);
        /// <summary>
        /// The private constructor prevents instances; only static members and nested types are
        /// used.
        /// </summary>
        private BalloonNativeMethods()
        {
        }
    }

    /// <summary>
    /// Wraps the raw tooltip window handle; its only logic is building the creation parameters and
    /// making the window topmost.
    /// </summary>
    internal sealed class BalloonNativeTooltipWindow : NativeWindow
    {
        private const string TOOLTIP_CLASS = "tooltips_class32";
        private const int TTS_BALLOON = 0x40;
        public BalloonNativeTooltipWindow() { }
        /// <summary>
        /// True from a successful CreateHandle until the handle is destroyed, judged by a non-zero
        /// Handle.
        /// </summary>
        public bool IsHandleCreated
        {
            get { return Handle != IntPtr.Zero; }
        }
        public void CreateHandle(IWin32Window topLevelControl)
        {
            CreateHandle(GetCreateParams(topLevelControl));
            // Position and size of zero are ignored because of the flags, so this call only
            // changes the z-order.
            BalloonNativeMethods.SetWindowPos(
                Handle,
                BalloonNativeMethods.HWND_TOPMOST,
                0,
                0,
                0,
                0,
                19); //SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE
        }
        public CreateParams GetCreateParams(IWin32Window topLevelControl)
        {
            CreateParams createParams = new CreateParams();
            createParams.Parent = topLevelControl.Handle;
            createParams.ClassName = TOOLTIP_CLASS;
            // WS_POPUP makes it a top-level popup and TTS_BALLOON gives the balloon shape.
            createParams.Style = BalloonNativeMethods.WS_POPUP | TTS_BALLOON;
            createParams.ExStyle = 0;
            createParams.Caption = string.Empty;
            return createParams;
        }
    }

    #endregion Native Code

    /// <summary>
    /// ProvideProperty makes the designer show a ToolTip property on each control, backed by
    /// GetToolTip and SetToolTip.
    /// </summary>
    [ProvideProperty("ToolTip", typeof(Control))]
    public class BalloonToolTip : Component, IExtenderProvider
    {
        /// <summary>
        /// Win32 tooltip message numbers; the A and W suffixes mark the ANSI and wide variants of
        /// the same message.
        /// </summary>
        private const int TTM_TRACKACTIVATE = 1041;
        /// <summary>
        /// Resolved once in the constructor to the A or W variant, so the message matches how
        /// TOOLINFO.text is marshalled.
        /// </summary>
        private readonly int TTM_ADDTOOL;
        private readonly int TTM_UPDATETIPTEXT;
        private readonly int TTM_DELTOOL;
        private const int TTF_CENTERTIP = 0x0002;
        private const int TTF_TRANSPARENT = 0x0100;
        private const int TTM_ACTIVATE = 1025;
        private const int TTF_SUBCLASS = 0x0010;
        private const int TTF_IDISHWND = 0x0001;
        private const int TTM_ADDTOOLA = 1028;
        private const int TTM_ADDTOOLW = 1074;
        private const int TTM_UPDATETIPTEXTA = 1036;
        private const int TTM_UPDATETIPTEXTW = 1081;
        private const int TTM_DELTOOLA = 1029;
        private const int TTM_DELTOOLW = 1075;
        /// <summary>
        /// One native window shared by all controls, created for the first control whose handle
        /// exists.
        /// </summary>
        private BalloonNativeTooltipWindow m_window;
        /// <summary>
        /// Keys are controls and values are tip strings; a control is present only while it has
        /// non-empty text.
        /// </summary>
        private Hashtable m_controls;
        private bool m_active;
        private bool m_showAlways;
        private System.ComponentModel.Container components;

        public BalloonToolTip()
        {
            m_controls = new Hashtable();
            m_active = true;
            m_showAlways = false;
            m_window = new BalloonNativeTooltipWindow();
            // SystemDefaultCharSize is 1 on ANSI platforms and 2 on Unicode ones, which picks the
            // message set matching LPTStr marshalling.
            if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1)
            {
                TTM_ADDTOOL = TTM_ADDTOOLA;
                TTM_UPDATETIPTEXT = TTM_UPDATETIPTEXTA;
                TTM_DELTOOL = TTM_DELTOOLA;
            }
            else
            {
                TTM_ADDTOOL = TTM_ADDTOOLW;
                TTM_UPDATETIPTEXT = TTM_UPDATETIPTEXTW;
                TTM_DELTOOL = TTM_DELTOOLW;
            }
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="BalloonToolTip"/>
        /// class using the specified container.
        /// </summary>
        /// <param name="container">The <see cref="IContainer"/> 
        /// to create the <see cref="BalloonToolTip"/> instance with.</param>
        public BalloonToolTip(IContainer container)
            : this()
        {
            // Adding to the container means disposing the container disposes this component and
            // destroys the native window.
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            // The native window exists only once a control got a tool; destroying it removes all
            // its tools.
            if (m_window.Handle != IntPtr.Zero)
            {
                try
                {
                    m_window.DestroyHandle();
                }
                catch (InvalidCastException)
                {
                    // Mono's X11 driver destroys only windows that belong to a Control, and throws
                    // for this plain NativeWindow; the handle is let go instead.
                    m_window.ReleaseHandle();
                }
            }

            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #region Properties
        /// <summary>
        /// Determines if the tooltip is active.
        /// Tips will not appear if the ToolTip is not active.
        /// </summary>
        [Category("Misc"), DefaultValue(true)]
        [Description("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.")]
        public bool Active
        {

            get
            {
                return m_active;
            }
            set
            {
                // Equal values are skipped; with no window yet only the field changes, and
                // CreateWindowHandle sends it when the window is created.
                if (m_active != value)
                {
                    m_active = value;
                    if (m_window.IsHandleCreated)
                    {
                        BalloonNativeMethods.SendMessage(
                            m_window.Handle,
                            TTM_ACTIVATE,
                            value ? 1 : 0,
                            0);
                    }
                }
            }
        }

        /// <summary>
        /// Determines if tips are shown all the time or only
        /// when the mouse is over the control
        /// </summary>
        [Category("Misc"), DefaultValue(false)]
        [Description("If true, tips are always displayed, even if the mouse is not over the control")]
        public bool ShowAlways
        {

            get
            {
                return m_showAlways;
            }
            set
            {
                // With no window yet only the field changes; CreateWindowHandle applies it on
                // creation.
                if (value != m_showAlways)
                {
                    m_showAlways = value;
                    if (m_window.IsHandleCreated)
                    {
                        SetTrackActive();
                    }
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the ToolTip string for the specified control.
        /// </summary>
        /// <param name="control">The Control to get the ToolTip string from.</param>
        /// <returns></returns>
        [DefaultValue("")]
        public string GetToolTip(Control control)
        {
            // The Hashtable indexer returns null for a control never added, which becomes an empty
            // string.
            string tooltip = (string)m_controls[control];
            if (tooltip == null)
            {
                return "";
            }
            else
            {
                return tooltip;
            }
        }
        /// <summary>
        /// Sets the ToolTip string for the specified control.
        /// </summary>
        /// <param name="control">The Control to add a ToolTip to.</param>
        /// <param name="text">The text of the ToolTip.</param>
        public void SetToolTip(Control control, string text)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            // Four cases: a new control with text is stored and its handle events hooked; a new
            // control with null or empty text does nothing; a known control with empty text is
            // removed; a known control with text is updated. For example SetToolTip(b, "Save")
            // then SetToolTip(b, "") first adds b and then removes it.
            bool isNewControl = !m_controls.ContainsKey(control);
            bool remove = text == null || text.Length == 0;
            if (isNewControl)
            {
                if (!remove)
                {
                    m_controls[control] = text;
                    // In the designer only the text is kept, so no native tooltip is created at
                    // design time.
                    if (!DesignMode)
                    {
                        control.HandleCreated += new EventHandler(HandleCreated);
                        control.HandleDestroyed += new EventHandler(HandleDestroyed);
                        // HandleCreated fires only for later handles, so a control that already
                        // has one is registered at once.
                        if (control.IsHandleCreated)
                        {
                            HandleCreated(control, EventArgs.Empty);
                        }
                    }
                }
            }
            else
            {
                if (remove)
                {
                    RemoveControl(control);
                }
                else
                {
                    UpdateControlText(control, text);
                }
            }
        }
        private BalloonNativeMethods.TOOLINFO GetToolInfo(Control control, string text)
        {
            return GetToolInfo(control, text, 0);
        }
        private BalloonNativeMethods.TOOLINFO GetToolInfo(Control control, string text, int flags)
        {
            BalloonNativeMethods.TOOLINFO toolInfo = new BalloonNativeMethods.TOOLINFO(flags);
            // TTF_IDISHWND makes uId the control's handle, so the same control maps to the same
            // tool for add, update and delete.
            toolInfo.flags = toolInfo.flags | TTF_IDISHWND;
            // Reading Control.Handle creates the control's handle if it does not exist yet.
            toolInfo.uId = control.Handle;
            toolInfo.text = text;
            
            return toolInfo;
        }
        #endregion

        #region IExtenderProvider Methods

        /// <summary>
        /// Lets the provider attach the ToolTip property to any Control.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            return (extendee is Control);
        }

        #endregion IExtenderProvider Methods

        #region Event Handlers
        private void HandleCreated(
            object sender,
            EventArgs e)
        {
            CreateToolTip((Control)sender);
        }

        /// <summary>
        /// Once a handle is destroyed the control is dropped from the table, losing its text and
        /// event hooks; a recreated handle gets no tip until SetToolTip is called again.
        /// </summary>
        private void HandleDestroyed(
            object sender,
            EventArgs e)
        {
            RemoveControl((Control)sender);
        }
        #endregion Event Handlers

        #region Helper Methods

        /// <summary>
        /// Updates the tooltip to show always/show on track
        /// state.
        /// </summary>
        private void SetTrackActive()
        {
            // Sends TTM_TRACKACTIVATE for every registered control, with wParam 1 to start
            // tracking and 0 to stop.
            foreach (Control control in m_controls.Keys)
            {
                // Text is null because only the window and uId identify the tool for this message.
                BalloonNativeMethods.TOOLINFO toolInfo = GetToolInfo(control, null);
                BalloonNativeMethods.SendMessage(
                    m_window.Handle,
                    TTM_TRACKACTIVATE,
                    m_showAlways ? 1 : 0,
                    ref toolInfo);
            }
        }
        private void CreateToolTip(Control control)
        {
            // Makes sure the shared window exists before the first tool is added.
            CreateWindowHandle(control);

            string text = GetToolTip(control);
            // TTF_SUBCLASS lets the tooltip subclass the control to see its mouse messages itself;
            // TTF_TRANSPARENT passes mouse messages on to the window beneath.
            BalloonNativeMethods.TOOLINFO toolInfo = GetToolInfo(control, text, TTF_SUBCLASS | TTF_TRANSPARENT);
            BalloonNativeMethods.SendMessage(
                m_window.Handle,
                TTM_ADDTOOL,
                0,
                ref toolInfo);
        }

        private void UpdateControlText(Control control, string text)
        {
            // The text is stored first, so GetToolTip returns it even when the control has no
            // handle, and CreateToolTip picks it up later.
            m_controls[control] = text;
            if (control.IsHandleCreated)
            {
                BalloonNativeMethods.TOOLINFO toolInfo = GetToolInfo(control, text);
                BalloonNativeMethods.SendMessage(
                    m_window.Handle,
                    TTM_UPDATETIPTEXT,
                    0,
                    ref toolInfo);
            }
        }

        private void RemoveControl(Control control)
        {
            // New delegates on the same instance method compare equal, so these detach the
            // handlers added in SetToolTip.
            control.HandleCreated -= new EventHandler(HandleCreated);
            control.HandleDestroyed -= new EventHandler(HandleDestroyed);

            m_controls.Remove(control);
            // Without a native window there is no tool to delete.
            if (m_window.IsHandleCreated)
            {

                BalloonNativeMethods.TOOLINFO toolInfo = GetToolInfo(control, null);
                BalloonNativeMethods.SendMessage(
                    m_window.Handle,
                    TTM_DELTOOL,
                    0,
                    ref toolInfo);
            }
        }
        
        private void CreateWindowHandle(Control control)
        {
            if (!m_window.IsHandleCreated)
            {
                // The window is owned by the parent of the first control registered, or by that
                // control itself when it has none (a form), and that owner stays for every later
                // tool.
                m_window.CreateHandle(control.Parent != null ? control.Parent : control);
                // Applies the stored Active value, since the Active setter sends nothing while no
                // window exists.
                BalloonNativeMethods.SendMessage(
                    m_window.Handle,
                    TTM_ACTIVATE,
                    m_active ? 1 : 0,
                    0);
                if (m_showAlways)
                {
                    SetTrackActive();
                }
            }
        }
        #endregion Helper Methods
    }
}
