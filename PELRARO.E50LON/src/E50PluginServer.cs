using System;
using System.Diagnostics;
using System.Reflection;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;
using LCADRF32Lib;
using OVT.CustomControls;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;
using System.IO;
using System.Threading;

namespace PELRARO.E50LON
{
    /// <summary>
    /// Entry point for the plugin server
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class E50PluginServer : PluginServerBase
    {
        #region Trace Functions
        /// <summary>
        /// Both sources stay null until Main assigns them, so any Trace helper called earlier
        /// throws a NullReferenceException.
        /// </summary>
        internal static TraceSource PluginTrace;
        internal static TraceSource FrameworkTrace;
        /// <summary>
        /// Each helper logs with event id 0. Which files receive the entry depends on the listener
        /// filters set up in Main.
        /// </summary>
        internal static void TraceError(string sText)
        {
            PluginTrace.TraceEvent(TraceEventType.Error, 0, sText);
        }
        internal static void TraceWarning(string sText)
        {
            PluginTrace.TraceEvent(TraceEventType.Warning, 0, sText);

        }
        internal static void TraceInformation(string sText)
        {
            PluginTrace.TraceEvent(TraceEventType.Information, 0, sText);

        }
        internal static void TraceCritical(string sText)
        {
            PluginTrace.TraceEvent(TraceEventType.Critical, 0, sText);

        }
        internal static void TraceVerbose(string sText)
        {
            PluginTrace.TraceEvent(TraceEventType.Verbose, 0, sText);
        }
        internal static void TraceFlush()
        {
            PluginTrace.Flush();
        }
        /// <summary>
        /// Closing the source also closes its listeners, which FrameworkTrace shares.
        /// </summary>
        internal static void TraceClose()
        {
            PluginTrace.Close();
        }
        
        #endregion
        [STAThread]
        public static void Main(string[] args)
        {
            PluginTrace = new TraceSource("E50Plugin");
            FrameworkTrace = new TraceSource("LnsPluginFramework");

            //Validate traceLocation exists
            String localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            String traceLocation = localAppData + "\\Pelraro Industries\\Pelraro E50 LNS Plugin";
            // The folder is created on first run, and CreateDirectory also creates any missing
            // parent folders.
            if(!System.IO.Directory.Exists(traceLocation))
                System.IO.Directory.CreateDirectory(traceLocation);

            String logFilePath = traceLocation + "\\Trace.log";
            String errorFilePath = traceLocation + "\\Error.log";

            // The same two listener objects are added to both sources below, so plugin and
            // framework entries interleave in one Trace.log and one Error.log.
            TextWriterTraceListener logFile = new TextWriterTraceListener(logFilePath);
            logFile.Name = "LogFile";
            TextWriterTraceListener errorFile = new TextWriterTraceListener(errorFilePath);
            errorFile.Name = "ErrorFile";
            // Trace.log accepts every level from Verbose up, while Error.log takes only Error and
            // Critical events. Each source's own switch level, which configuration can set, still
            // decides what reaches these filters.
            EventTypeFilter LogOrErrorFilter = new EventTypeFilter(SourceLevels.Verbose);
            EventTypeFilter ErrorOnlyFilter = new EventTypeFilter(SourceLevels.Error);

            logFile.Filter = LogOrErrorFilter;
            errorFile.Filter = ErrorOnlyFilter;

            FrameworkTrace.Listeners.Add(logFile);
            FrameworkTrace.Listeners.Add(errorFile);
            PluginTrace.Listeners.Add(logFile);
            PluginTrace.Listeners.Add(errorFile);

            TraceInformation("E50PluginServer created " + DateTime.Now.ToShortDateString() +
                " " + DateTime.Now.ToShortTimeString());

            // The handlers are installed before StartPluginServer runs, so failures on the UI
            // thread and on other threads reach the log.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // These two calls must run before the first window is created, which happens inside
            // StartPluginServer.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // The result is only logged and does not change how the server starts.
            bool isAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            if (isAdmin)
                TraceInformation("Plugin Server running as an administrator");
            else
                TraceInformation("Plugin server is NOT running as an administrator.");

            // The array lists every plugin object type this server exposes, which here is only
            // E50PluginObject.
            Type[] pluginTypes = { typeof(E50PluginObject) };

            E50PluginServer ctlr = new E50PluginServer();
            ctlr.StartPluginServer(args, pluginTypes);

            TraceInformation("E50PluginServer finished executing");

            // Only PluginTrace is flushed and closed here. Because it shares its listeners with
            // FrameworkTrace, closing it also closes both files.
            PluginTrace.Flush();
            PluginTrace.Close();
        }

        //In case of unhandled exception, log error and stop application
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The exception is logged and flushed first, then rethrown so that this handler does
            // not swallow it.
            TraceError(" |" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "|  - Global ThreadException with details: " + e.Exception.ToString());
            TraceFlush();
            throw e.Exception;
        }

        //In case of unhandled exception, log error and stop application
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            TraceError(" |" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "|  - Global UnhandledException with details: " + e.ExceptionObject.ToString());
            // The log is flushed and closed before the blocking message box, so the details are on
            // disk even if the dialog is never dismissed.
            TraceFlush();
            TraceClose();

            Exception exp = (Exception)e.ExceptionObject;

            String localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            String logsPath = localAppData + "\\Pelraro Industries\\Pelraro E50 LNS Plugin";

            MessageBox.Show("Bummer. An unhandled Exception ocurred and the application must close: " + exp.Message + Environment.NewLine +
                "Exception Details have been logged in the Trace.log and Error.log files located in " + logsPath + "." + Environment.NewLine + Environment.NewLine +
                "If this issue affects usability of the plugin (or is just flat out annoying), please call Pelraro Technical Support toll-free at " + Environment.NewLine +
                "1-800-555-0100 in the US and Canada, or +1 555 555 0101. Hours are 7 AM to 5 PM Pacific Time." + Environment.NewLine +
                "You can also email Pelraro Technical Support anytime at support@plugin-vendor.example.", "ERROR",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            
            // Exit code 1 ends the process as soon as the user closes the message.
            Environment.Exit(1);

        }

    }

    /// <summary>
    /// The form has no border or title bar, so the mouse handlers below let the user move it.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button_OK;
        /// <summary>
        /// start_point holds the cursor offset inside the grabbed control at mouse-down, and drag
        /// stays true from mouse-down until mouse-up.
        /// </summary>
        private System.Drawing.Point start_point = new System.Drawing.Point(0, 0);
        private bool drag = false;
        private bool draggable = true;
        private System.Windows.Forms.Label label_copyright;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel_PelraroWebsite;
        private System.Windows.Forms.PictureBox pictureBox2;
        private string exclude_list = "";

        /// <summary>
        /// Default AboutForm construtor
        /// </summary>
        public AboutForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            label_version.Text = "Pelraro E50 LNS Plugin Version " +
                Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() +
                "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();

            // Takes the first AssemblyCopyrightAttribute, and indexing with [0] throws if the
            // assembly declares none.
            label_copyright.Text = ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(
                typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;

            // The form itself gets the same drag handlers that OnControlAdded hooks onto each
            // child.
            this.MouseDown += new
                 System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);

            this.MouseUp += new
                 System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);

            this.MouseMove += new
                 System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
        }

        /// <summary>
        /// Override OnControlAdded to "intercept" the addition
        /// of the child controls.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            // InitializeComponent adds the children during the constructor, so only the field
            // defaults apply to them: Draggable true and ExcludeList empty. Changing either later
            // does not unhook anything. IndexOf is a substring search on the list text, so a name
            // found anywhere in it is excluded, and so is an empty name, which matches at index 0.
            if (Draggable && ExcludeList.IndexOf(e.Control.Name) == -1)
            {
                e.Control.MouseDown += new
                    System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);

                e.Control.MouseUp += new
                    System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);

                e.Control.MouseMove += new
                    System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            }

            base.OnControlAdded(e);
        }

        private void Form_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            drag = true;
            start_point = new System.Drawing.Point(e.X, e.Y);
        }

        private void Form_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            drag = false;
        }

        private void Form_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (drag)
            {
                // The form moves so the grabbed point stays under the cursor. Grabbed at (50, 20)
                // with the cursor now at screen (300, 200), the location becomes (250, 180).
                Point currentScreenPos = PointToScreen(new Point(e.X, e.Y));
                Point newPoint = new Point(currentScreenPos.X - start_point.X,
                                            currentScreenPos.Y - start_point.Y);
                this.Location = newPoint;
            }
        }

        public string ExcludeList
        {
            get
            {
                // The getter trims the stored text, so leading or trailing spaces never take part
                // in the name search.
                return exclude_list.Trim();
            }
            set
            {
                exclude_list = value;
            }
        }

        public bool Draggable
        {
            get
            {
                return draggable;
            }
            set
            {
                draggable = value;
            }
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void linkLabel_PelraroWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_PelraroWebsite.LinkVisited = true;
            // The label text is passed to Process.Start, which opens it with the default shell
            // handler.
            System.Diagnostics.Process.Start(linkLabel_PelraroWebsite.Text);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when disposing is true, and the base class
            // handles the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_copyright = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel_PelraroWebsite = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::PELRARO.E50LON.Properties.Resources.PELRARO_Logo;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(276, 195);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 65);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // button_OK
            // 
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.Location = new System.Drawing.Point(142, 228);
            this.button_OK.Margin = new System.Windows.Forms.Padding(4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(94, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_copyright
            // 
            this.label_copyright.Font = new System.Drawing.Font("Lucida Bright", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_copyright.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label_copyright.Location = new System.Drawing.Point(13, 148);
            this.label_copyright.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.label_copyright.Name = "label_copyright";
            this.label_copyright.Size = new System.Drawing.Size(353, 19);
            this.label_copyright.TabIndex = 13;
            this.label_copyright.Text = "Copyright © 2011 Pelraro Industries, LLC";
            this.label_copyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label_version
            // 
            this.label_version.Font = new System.Drawing.Font("Lucida Bright", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_version.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label_version.Location = new System.Drawing.Point(13, 127);
            this.label_version.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(353, 19);
            this.label_version.TabIndex = 14;
            this.label_version.Text = "Pelraro E50 LNS Plugin Version 1.0.0.0";
            this.label_version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Lucida Bright", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label3.Location = new System.Drawing.Point(13, 169);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(353, 19);
            this.label3.TabIndex = 15;
            this.label3.Text = "For more information, visit our website,";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkLabel_PelraroWebsite
            // 
            this.linkLabel_PelraroWebsite.Font = new System.Drawing.Font("Lucida Bright", 10.7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_PelraroWebsite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel_PelraroWebsite.Location = new System.Drawing.Point(110, 192);
            this.linkLabel_PelraroWebsite.Margin = new System.Windows.Forms.Padding(2, 0, 3, 0);
            this.linkLabel_PelraroWebsite.Name = "linkLabel_PelraroWebsite";
            this.linkLabel_PelraroWebsite.Size = new System.Drawing.Size(158, 24);
            this.linkLabel_PelraroWebsite.TabIndex = 16;
            this.linkLabel_PelraroWebsite.TabStop = true;
            this.linkLabel_PelraroWebsite.Text = "www.plugin-vendor.example";
            this.linkLabel_PelraroWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel_PelraroWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_PelraroWebsite_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::PELRARO.E50LON.Properties.Resources.e50;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(100, 11);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(178, 115);
            this.pictureBox2.TabIndex = 17;
            this.pictureBox2.TabStop = false;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(135)))), ((int)(((byte)(249)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(379, 272);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label_copyright);
            this.Controls.Add(this.linkLabel_PelraroWebsite);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AboutForm";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
