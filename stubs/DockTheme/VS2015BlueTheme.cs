// Stand-in for WeifenLuo.WinFormsUI.Docking.VS2015BlueTheme of the DockPanelSuite theme package (not
// served): a plain blue theme that gives DockPanelSuite 3.1.1 every factory it needs before it shows
// any content. Tabs, captions and auto-hide tabs are drawn as text on blue, the drop targets shown
// while a window is dragged are plain squares.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2015BlueTheme : ThemeBase
    {
        private static readonly Color Back = Color.FromArgb(41, 57, 85);
        private static readonly Color Inactive = Color.FromArgb(77, 96, 130);
        private static readonly Color Active = Color.FromArgb(255, 242, 157);

        public VS2015BlueTheme()
        {
            Factories factories = new Factories();
            Extender.DockPaneStripFactory = factories;
            Extender.DockPaneCaptionFactory = factories;
            Extender.AutoHideStripFactory = factories;
            Extender.AutoHideWindowFactory = factories;
            Extender.DockWindowFactory = factories;
            Extender.DockPaneSplitterControlFactory = factories;
            Extender.WindowSplitterControlFactory = factories;
            Extender.PaneIndicatorFactory = factories;
            Extender.PanelIndicatorFactory = factories;
            Extender.DockIndicatorFactory = factories;
            Extender.DockOutlineFactory = factories;
        }

        // One tab or caption: its text on a filled box, black on yellow when active, else white on blue.
        private static void DrawTab(Graphics g, Rectangle r, string text, Font font, bool active, bool vertical)
        {
            using (Brush back = new SolidBrush(active ? Active : Inactive))
            using (Brush fore = new SolidBrush(active ? Color.Black : Color.White))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap | (vertical ? StringFormatFlags.DirectionVertical : 0);
                g.FillRectangle(back, r);
                g.DrawString(text ?? "", font, fore, vertical ? Rectangle.Inflate(r, -1, -4) : Rectangle.Inflate(r, -4, -1), format);
            }
        }

        private class Factories : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PaneStrip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PaneCaption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new HideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new HideWindow(panel); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(DockStyle.None); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(style); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
        }

        // The tabs of a pane: always for documents, for tool windows only when the pane holds more than one.
        private class PaneStrip : DockPaneStripBase
        {
            public PaneStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight()
            {
                return Appearance == DockPane.AppearanceStyle.Document || Tabs.Count > 1 ? Font.Height + 8 : 0;
            }

            // Side by side, as wide as their text; narrowed evenly when they do not all fit.
            Rectangle[] TabRects()
            {
                int[] widths = new int[Tabs.Count];
                int total = 0;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    widths[i] = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
                    total += widths[i];
                }
                Rectangle[] rects = new Rectangle[Tabs.Count];
                int x = 0;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int width = total > Width ? widths[i] * Width / total : widths[i];
                    rects[i] = new Rectangle(x, 0, width - 1, Height);
                    x += width;
                }
                return rects;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(VS2015BlueTheme.Back);
                Rectangle[] rects = TabRects();
                for (int i = 0; i < rects.Length; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    VS2015BlueTheme.DrawTab(e.Graphics, rects[i], content.DockHandler.TabText, Font, content == DockPane.ActiveContent, false);
                }
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void EnsureTabVisible(IDockContent content) { }

            protected override int HitTest(Point point)
            {
                Rectangle[] rects = TabRects();
                for (int i = 0; i < rects.Length; i++)
                    if (rects[i].Contains(point)) return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int index = Tabs.IndexOf(tab);
                return index < 0 ? Rectangle.Empty : TabRects()[index];
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabRects()[index]));
                return path;
            }
        }

        // The title bar of a tool window pane.
        private class PaneCaption : DockPaneCaptionBase
        {
            public PaneCaption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                // Only the caption text is drawn. The DockPanelSuite VS2015 themes also put close
                // and auto-hide buttons on the caption, so here a pane cannot be closed or
                // auto-hidden from its title bar.
                VS2015BlueTheme.DrawTab(e.Graphics, ClientRectangle, DockPane.CaptionText, Font, DockPane.IsActivated, false);
            }
        }

        // The tabs of auto-hidden windows along the edges of the dock panel. The dock panel sizes this
        // control to its whole area and clips it with a region, which Mono does not apply to a child
        // window; so it is shown only while there are auto-hidden windows, behind the docked windows
        // (these leave the edges free for it).
        private class HideStrip : AutoHideStripBase
        {
            static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

            public HideStrip(DockPanel panel) : base(panel)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                Visible = false;
            }

            protected override int MeasureHeight() { return Font.Height + 8; }

            // Calls each with every tab and its place: one after the other along its side's strip.
            void Place(Action<Tab, Rectangle, bool> each)
            {
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int pos = vertical ? strip.Top : strip.Left;
                    foreach (Pane pane in GetPanes(state))
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 16;
                            each(tab, vertical ? new Rectangle(strip.Left, pos, strip.Width, length) : new Rectangle(pos, strip.Top, length, strip.Height), vertical);
                            pos += length + 2;
                        }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(VS2015BlueTheme.Back);
                Place((tab, r, vertical) => VS2015BlueTheme.DrawTab(e.Graphics, r, tab.Content.DockHandler.TabText, Font,
                    tab.Content == DockPanel.ActiveAutoHideContent, vertical));
            }

            protected override void OnRefreshChanges()
            {
                bool any = false;
                Place((tab, r, vertical) => any = true);
                Visible = any;
                if (any) SendToBack();
                Invalidate();
            }

            protected override IDockContent HitTest(Point point)
            {
                IDockContent found = null;
                Place((tab, r, vertical) => { if (r.Contains(point)) found = tab.Content; });
                return found;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                Rectangle bounds = Rectangle.Empty;
                Place((t, r, vertical) => { if (t == tab) bounds = r; });
                return bounds;
            }
        }

        // The window an auto-hidden content slides out in: its pane, and the splitter on the inner edge.
        private class HideWindow : DockPanel.AutoHideWindowControl
        {
            public HideWindow(DockPanel panel) : base(panel) { }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                Rectangle pane = DisplayingRectangle, r = ClientRectangle;
                if (DockState == DockState.DockLeftAutoHide) m_splitter.Bounds = new Rectangle(pane.Right, r.Top, r.Right - pane.Right, r.Height);
                else if (DockState == DockState.DockRightAutoHide) m_splitter.Bounds = new Rectangle(r.Left, r.Top, pane.Left - r.Left, r.Height);
                else if (DockState == DockState.DockTopAutoHide) m_splitter.Bounds = new Rectangle(r.Left, pane.Bottom, r.Width, r.Bottom - pane.Bottom);
                else m_splitter.Bounds = new Rectangle(r.Left, r.Top, r.Width, pane.Top - r.Top);
                if (ActivePane != null) ActivePane.Bounds = pane;
                base.OnLayout(levent);
            }
        }

        private class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        // The splitter between a docked window and the rest of the dock panel.
        private class WindowSplitter : SplitterBase
        {
            readonly ISplitterHost host;

            public WindowSplitter(ISplitterHost host)
            {
                this.host = host;
                BackColor = VS2015BlueTheme.Back;
            }

            protected override int SplitterSize { get { return 4; } }

            protected override void StartDrag()
            {
                host.DockPanel.BeginDrag(host, Parent.RectangleToScreen(Bounds));
            }
        }

        // The drop targets shown while a window is dragged: one square for a side of the dock panel, or
        // a cross of five squares (top, left, fill, right, bottom) for a pane.
        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            const int Cell = 32;
            readonly DockStyle[] styles;
            readonly Point[] cells;
            readonly GraphicsPath path = new GraphicsPath();
            DockStyle status = DockStyle.None;

            public Indicator(DockStyle style)
            {
                if (style == DockStyle.None)
                {
                    styles = new[] { DockStyle.Top, DockStyle.Left, DockStyle.Fill, DockStyle.Right, DockStyle.Bottom };
                    cells = new[] { new Point(1, 0), new Point(0, 1), new Point(1, 1), new Point(2, 1), new Point(1, 2) };
                    Size = new Size(3 * Cell, 3 * Cell);
                }
                else
                {
                    styles = new[] { style };
                    cells = new[] { Point.Empty };
                    Size = new Size(Cell, Cell);
                }
                for (int i = 0; i < styles.Length; i++) path.AddRectangle(CellRect(i));
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            Rectangle CellRect(int i) { return new Rectangle(cells[i].X * Cell, cells[i].Y * Cell, Cell, Cell); }

            public DockStyle Status
            {
                get { return status; }
                set { status = value; Invalidate(); }
            }

            public GraphicsPath DisplayingGraphicsPath { get { return path; } }

            // point is on the screen.
            public DockStyle HitTest(Point point)
            {
                if (!Visible) return DockStyle.None;
                Point p = PointToClient(point);
                for (int i = 0; i < styles.Length; i++)
                    if (CellRect(i).Contains(p)) return styles[i];
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(VS2015BlueTheme.Back);
                for (int i = 0; i < styles.Length; i++)
                {
                    Rectangle r = CellRect(i);
                    using (Brush b = new SolidBrush(styles[i] == status ? VS2015BlueTheme.Active : VS2015BlueTheme.Inactive))
                        e.Graphics.FillRectangle(b, Rectangle.Inflate(r, -1, -1));
                    // A white bar on the side the window would go to, a white square for fill.
                    Rectangle mark = Rectangle.Inflate(r, -7, -7);
                    if (styles[i] == DockStyle.Left) mark.Width = 6;
                    if (styles[i] == DockStyle.Right) { mark.X = mark.Right - 6; mark.Width = 6; }
                    if (styles[i] == DockStyle.Top) mark.Height = 6;
                    if (styles[i] == DockStyle.Bottom) { mark.Y = mark.Bottom - 6; mark.Height = 6; }
                    e.Graphics.FillRectangle(Brushes.White, mark);
                }
            }
        }

        // Where a dragged window would go, shown as a half transparent form.
        private class Outline : DockOutlineBase
        {
            DragForm form;

            protected override void OnShow()
            {
                Rectangle r;
                DockPane pane = DockTo as DockPane;
                DockPanel panel = DockTo as DockPanel;
                if (pane != null)
                    r = Part(pane.RectangleToScreen(pane.ClientRectangle), Dock, 2);
                else if (panel != null)
                    r = Part(panel.RectangleToScreen(panel.DockArea), Dock, 4);
                else
                    r = FloatWindowBounds;

                if (form == null)
                {
                    form = new DragForm();
                    form.BackColor = VS2015BlueTheme.Inactive;
                    form.Opacity = 0.5;
                }
                if (r.IsEmpty)
                {
                    form.Hide();
                    return;
                }
                form.Show(false);
                form.Bounds = r;
            }

            protected override void OnClose()
            {
                if (form == null) return;
                form.Close();
                form = null;
            }

            // The side of r that dock names, 1/divisor of it; all of r for fill.
            static Rectangle Part(Rectangle r, DockStyle dock, int divisor)
            {
                switch (dock)
                {
                    case DockStyle.Left: return new Rectangle(r.Left, r.Top, r.Width / divisor, r.Height);
                    case DockStyle.Right: return new Rectangle(r.Right - r.Width / divisor, r.Top, r.Width / divisor, r.Height);
                    case DockStyle.Top: return new Rectangle(r.Left, r.Top, r.Width, r.Height / divisor);
                    case DockStyle.Bottom: return new Rectangle(r.Left, r.Bottom - r.Height / divisor, r.Width, r.Height / divisor);
                    case DockStyle.Fill: return r;
                    default: return Rectangle.Empty;
                }
            }
        }
    }
}
