// Stand-in for the BrightIdeasSoftware ObjectListView library (TreeListView part): only the members
// this program calls, built on WinForms ListView. Children of expanded rows follow their parent as
// indented rows; a +/- glyph in the first column, a double click there, or Left/Right expand and
// collapse a row.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Turns the roots into rows depth first, adding a row's children just after it only while that
    /// model is in the expanded set and CanExpandGetter allows it, and builds all rows again after
    /// each expand or collapse.
    /// </summary>
    public delegate bool CanExpandGetterDelegate(object model);
    public delegate IEnumerable ChildrenGetterDelegate(object model);

    /// <summary>An ObjectListView whose rows form a tree of model objects.</summary>
    public class TreeListView : ObjectListView
    {
        private const int CollapsedGlyph = 0;
        private const int ExpandedGlyph = 1;
        private const int NoGlyph = 2;

        private readonly HashSet<object> expanded = new HashSet<object>();
        private readonly ImageList glyphs = new ImageList();

        public TreeListView()
        {
            glyphs.ImageSize = new Size(16, 16);
            glyphs.Images.Add(MakeGlyph(true, false));
            glyphs.Images.Add(MakeGlyph(true, true));
            glyphs.Images.Add(MakeGlyph(false, false));
            // The +/- glyphs are shown through SmallImageList, so an image list the program
            // assigns later replaces them; the library draws the glyphs and tree lines with its
            // own renderer instead.
            SmallImageList = glyphs;
        }

        public CanExpandGetterDelegate CanExpandGetter { get; set; }
        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        /// <summary>The top level model objects; setting them collapses the tree and rebuilds the rows.</summary>
        public IEnumerable Roots
        {
            get { return objects; }
            set
            {
                objects.Clear();
                expanded.Clear();
                if (value != null)
                    foreach (object model in value)
                        objects.Add(model);
                BuildList();
            }
        }

        /// <summary>Expands every row that can expand, at every level.</summary>
        public void ExpandAll()
        {
            HashSet<object> visited = new HashSet<object>();
            foreach (object model in objects)
                ExpandBranch(model, visited);
            BuildList();
        }

        /// <summary>Asks for the children again and rebuilds the rows; without preserveState all rows collapse.</summary>
        public void RebuildAll(bool preserveState)
        {
            if (!preserveState)
                expanded.Clear();
            BuildList();
        }

        private bool CanExpand(object model)
        {
            return CanExpandGetter != null && CanExpandGetter(model);
        }

        private IEnumerable GetChildren(object model)
        {
            return ChildrenGetter == null ? null : ChildrenGetter(model);
        }

        private void ExpandBranch(object model, HashSet<object> visited)
        {
            if (!CanExpand(model) || !visited.Add(model))
                return;
            expanded.Add(model);
            IEnumerable children = GetChildren(model);
            if (children != null)
                foreach (object child in children)
                    ExpandBranch(child, visited);
        }

        internal override void CollectRows(List<OLVListItem> rows)
        {
            foreach (object model in objects)
                CollectBranch(rows, model, 0);
        }

        private void CollectBranch(List<OLVListItem> rows, object model, int depth)
        {
            if (ModelFilter != null && !ModelFilter.Filter(model))
                return;
            OLVListItem item = new OLVListItem(model);
            item.Depth = depth;
            rows.Add(item);
            if (!expanded.Contains(model) || !CanExpand(model))
                return;
            IEnumerable children = GetChildren(model);
            if (children != null)
                foreach (object child in children)
                    CollectBranch(rows, child, depth + 1);
        }

        internal override void DecorateItem(OLVListItem item)
        {
            item.IndentCount = item.Depth;
            if (!CanExpand(item.RowObject))
                item.ImageIndex = NoGlyph;
            else
                item.ImageIndex = expanded.Contains(item.RowObject) ? ExpandedGlyph : CollapsedGlyph;
        }

        private void Toggle(OLVListItem item)
        {
            if (!CanExpand(item.RowObject))
                return;
            if (!expanded.Remove(item.RowObject))
                expanded.Add(item.RowObject);
            object model = item.RowObject;
            BuildList();
            SelectedObject = model;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            OLVListItem item;
            int column;
            if (HitCell(e.Location, out item, out column) && column == 0)
            {
                Rectangle glyph = item.GetBounds(ItemBoundsPortion.Icon);
                if (e.X >= glyph.Left && e.X < glyph.Right)
                {
                    Toggle(item);
                    return;
                }
            }
            base.OnMouseClick(e);
        }

        internal override void OnCellDoubleClickedNotEdited(OLVListItem item, int column)
        {
            if (column == 0)
                Toggle(item);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int index = SelectedIndex;
            if (index >= 0 && (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left))
            {
                OLVListItem item = (OLVListItem)Items[index];
                bool isExpanded = expanded.Contains(item.RowObject);
                if ((e.KeyCode == Keys.Right) != isExpanded && CanExpand(item.RowObject))
                {
                    Toggle(item);
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        private static Bitmap MakeGlyph(bool box, bool open)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                if (box)
                {
                    g.FillRectangle(Brushes.White, 3, 3, 9, 9);
                    g.DrawRectangle(Pens.Gray, 3, 3, 9, 9);
                    g.DrawLine(Pens.Black, 5, 7, 10, 7);
                    if (!open)
                        g.DrawLine(Pens.Black, 7, 5, 7, 10);
                }
            }
            return bitmap;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                glyphs.Dispose();
            base.Dispose(disposing);
        }
    }
}
