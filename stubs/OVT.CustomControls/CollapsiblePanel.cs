// Stand-in for the OVT.CustomControls library: CollapsiblePanel, a panel with a header bar (text, font
// and colour) that collapses to the header when clicked and expands again to ExpandedHeight.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OVT.CustomControls
{
    public delegate void CollapseChangedEventHandler(object sender, CollapseChangedEventArgs e);

    public class CollapseChangedEventArgs : EventArgs
    {
        public CollapseChangedEventArgs(bool bCollapsed)
        {
            Collapsed = bCollapsed;
        }

        public bool Collapsed { get; private set; }
    }

    public class CollapsiblePanel : Panel
    {
        const int HeaderHeight = 24;
        const int CollapsedHeight = 33;

        bool bCollapse;
        int iExpandedHeight = 100;
        string sHeaderText = "";
        Font headerFont;
        Color headerTextColor = Color.White;

        public event CollapseChangedEventHandler CollapseChanged;

        public CollapsiblePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool Collapse
        {
            get { return bCollapse; }
            set
            {
                if (bCollapse == value)
                    return;
                bCollapse = value;
                Height = bCollapse ? CollapsedHeight : iExpandedHeight;
                Invalidate();
                if (CollapseChanged != null)
                    CollapseChanged(this, new CollapseChangedEventArgs(bCollapse));
            }
        }

        public int ExpandedHeight
        {
            get { return iExpandedHeight; }
            set
            {
                iExpandedHeight = value;
                if (!bCollapse)
                    Height = value;
            }
        }

        public string HeaderText
        {
            get { return sHeaderText; }
            set { sHeaderText = value ?? ""; Invalidate(); }
        }

        public Font HeaderFont
        {
            get { return headerFont ?? Font; }
            set { headerFont = value; Invalidate(); }
        }

        public Color HeaderTextColor
        {
            get { return headerTextColor; }
            set { headerTextColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            using (Brush back = new SolidBrush(Color.FromArgb(49, 84, 156)))
            using (Brush fore = new SolidBrush(headerTextColor))
            {
                e.Graphics.FillRectangle(back, header);
                e.Graphics.DrawString((bCollapse ? "+ " : "- ") + sHeaderText, HeaderFont, fore, 6, 4);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight)
                Collapse = !Collapse;
        }
    }
}
