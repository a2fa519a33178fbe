// Stand-in for the BrightIdeasSoftware ObjectListView library: only the members this program calls
// (017 project view, 003 IolinkDevice) and the usual designer surface, built on WinForms ListView.
// Rows are plain ListView items, one per model object; the cell
// texts come from each column's AspectGetter or AspectName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Keeps the model objects in one list and turns each one the filter passes into a row,
    /// throwing all rows away and making them again on every add, clear or filter change, while the
    /// selection is restored by model. A cell edit shows one floating control over the cell; when
    /// it ends, the control's text is written back into the model, and the row is filled again.
    /// </summary>
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate void AspectPutterDelegate(object rowObject, object newValue);
    public delegate string CellToolTipGetterDelegate(OLVColumn column, object modelObject);

    /// <summary>Decides which model objects are shown.</summary>
    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>A column that takes its cell values from the row's model object.</summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
            IsEditable = true;
        }

        /// <summary>Name of a property or field of the model (dotted path allowed), used when there is no AspectGetter.</summary>
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectPutterDelegate AspectPutter { get; set; }
        public bool IsEditable { get; set; }

        internal bool CanPut
        {
            get { return AspectPutter != null || !String.IsNullOrEmpty(AspectName); }
        }

        internal object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            if (String.IsNullOrEmpty(AspectName))
                return null;
            object value = rowObject;
            foreach (string name in AspectName.Split('.'))
            {
                if (value == null)
                    return null;
                // Only properties and public fields are looked up; the library's aspect names can
                // also name a parameterless method, which here finds no field and gives null.
                PropertyInfo property = value.GetType().GetProperty(name);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                FieldInfo field = value.GetType().GetField(name);
                if (field == null)
                    return null;
                value = field.GetValue(value);
            }
            return value;
        }

        internal string GetText(object rowObject)
        {
            object value = GetValue(rowObject);
            return value == null ? String.Empty : value.ToString();
        }

        internal void PutValue(object rowObject, object newValue)
        {
            if (AspectPutter != null)
            {
                AspectPutter(rowObject, newValue);
                return;
            }
            if (String.IsNullOrEmpty(AspectName) || rowObject == null)
                return;
            string[] names = AspectName.Split('.');
            object target = rowObject;
            for (int i = 0; i < names.Length - 1 && target != null; i++)
            {
                PropertyInfo p = target.GetType().GetProperty(names[i]);
                target = p != null ? p.GetValue(target, null) : null;
            }
            if (target == null)
                return;
            string last = names[names.Length - 1];
            PropertyInfo property = target.GetType().GetProperty(last);
            if (property != null && property.CanWrite)
                property.SetValue(target, Convert(newValue, property.PropertyType), null);
            FieldInfo field = property == null ? target.GetType().GetField(last) : null;
            if (field != null)
                field.SetValue(target, Convert(newValue, field.FieldType));
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return Enum.Parse(type, value.ToString());
            return System.Convert.ChangeType(value, type);
        }
    }

    /// <summary>A row of an ObjectListView; RowObject is the model object it shows.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }

        internal int Depth { get; set; }
    }

    public class FormatRowEventArgs : EventArgs
    {
        internal FormatRowEventArgs(OLVListItem item)
        {
            Item = item;
        }

        public OLVListItem Item { get; private set; }
        public object Model { get { return Item.RowObject; } }
    }

    /// <summary>
    /// Raised when a cell edit starts (the handler may replace Control or set Cancel) and when it
    /// ends (the handler may read Control and set Cancel to stop the AspectPutter).
    /// </summary>
    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs(OLVColumn column, OLVListItem item, object value, Rectangle cellBounds, Control control)
        {
            Column = column;
            ListViewItem = item;
            Value = value;
            CellBounds = cellBounds;
            Control = control;
        }

        public OLVColumn Column { get; private set; }
        public OLVListItem ListViewItem { get; private set; }
        public object RowObject { get { return ListViewItem.RowObject; } }
        /// <summary>The cell value when the edit started.</summary>
        public object Value { get; private set; }
        public Rectangle CellBounds { get; private set; }
        public Control Control { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>A list whose rows are model objects and whose columns are OLVColumns.</summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode
        {
            None,
            SingleClick,
            DoubleClick,
            F2Only
        }

        internal readonly List<object> objects = new List<object>();
        private IModelFilter modelFilter;
        private CellEditEventArgs editArgs;
        private bool endingEdit;
        private ToolTip toolTip;
        private OLVListItem tipItem;
        private int tipColumn = -1;

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
            View = View.Details;
        }

        public event EventHandler<CellEditEventArgs> CellEditStarting;
        /// <summary>Raised when an edit ends, before the value is put; Cancel keeps the model unchanged.</summary>
        public event EventHandler<CellEditEventArgs> CellEditFinished;
        public event EventHandler<FormatRowEventArgs> FormatRow;

        public List<OLVColumn> AllColumns { get; private set; }
        public CellEditActivateMode CellEditActivation { get; set; }
        /// <summary>
        /// Stored but never read in this stub; in the library it turns on the per-cell FormatCell
        /// event, which this stub does not have, so only FormatRow is raised.
        /// </summary>
        public bool UseCellFormatEvents { get; set; }
        public CellToolTipGetterDelegate CellToolTipGetter { get; set; }

        /// <summary>Rows whose model the filter rejects are not shown; null shows all.</summary>
        public IModelFilter ModelFilter
        {
            get { return modelFilter; }
            set
            {
                modelFilter = value;
                BuildList();
            }
        }

        public object SelectedObject
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : ((OLVListItem)Items[index]).RowObject;
            }
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                    if (Equals(((OLVListItem)Items[i]).RowObject, value))
                        index = i;
                SelectedIndex = index;
            }
        }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i].Selected)
                        return i;
                return -1;
            }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i].Selected != (i == value))
                        Items[i].Selected = i == value;
                if (value >= 0 && value < Items.Count)
                {
                    Items[value].Focused = true;
                    if (IsHandleCreated)
                        EnsureVisible(value);
                }
            }
        }

        public void AddObject(object modelObject)
        {
            objects.Add(modelObject);
            BuildList();
        }

        public void ClearObjects()
        {
            objects.Clear();
            BuildList();
        }

        public int GetItemCount()
        {
            return Items.Count;
        }

        public object GetModelObject(int index)
        {
            return index >= 0 && index < Items.Count ? ((OLVListItem)Items[index]).RowObject : null;
        }

        public void SelectAll()
        {
            foreach (ListViewItem item in Items)
                item.Selected = true;
        }

        /// <summary>Makes the rows again from the model objects, keeping the selection.</summary>
        public void BuildList()
        {
            EndCellEdit(true);
            List<object> selected = new List<object>();
            foreach (OLVListItem item in Items)
                if (item.Selected)
                    selected.Add(item.RowObject);

            List<OLVListItem> rows = new List<OLVListItem>();
            CollectRows(rows);
            BeginUpdate();
            Items.Clear();
            foreach (OLVListItem item in rows)
            {
                FillItem(item);
                Items.Add(item);
            }
            foreach (OLVListItem item in rows)
                if (selected.Contains(item.RowObject))
                    item.Selected = true;
            EndUpdate();
        }

        /// <summary>Shows the current values of the row's model again.</summary>
        public void RefreshItem(OLVListItem olvi)
        {
            if (olvi != null && olvi.ListView == this)
                FillItem(olvi);
        }

        /// <summary>Opens an editor on the cell, as a double click or F2 does.</summary>
        public void StartCellEdit(OLVListItem item, int subItemIndex)
        {
            EndCellEdit(false);
            if (item == null || item.ListView != this || !IsCellEditable(subItemIndex))
                return;
            OLVColumn column = (OLVColumn)Columns[subItemIndex];
            if (IsHandleCreated)
                EnsureVisible(item.Index);
            Rectangle bounds = GetCellBounds(item, subItemIndex);
            object value = column.GetValue(item.RowObject);

            // Always a plain TextBox, whatever the value's type, and the edited text is later put
            // back as a string through Convert; the library picks an editor by type, such as a
            // NumericUpDown for numbers or a ComboBox for booleans.
            TextBox textBox = new TextBox();
            textBox.Bounds = bounds;
            textBox.Font = Font;
            textBox.Text = value == null ? String.Empty : value.ToString();
            CellEditEventArgs e = new CellEditEventArgs(column, item, value, bounds, textBox);
            if (CellEditStarting != null)
                CellEditStarting(this, e);
            if (e.Control != textBox)
                textBox.Dispose();
            if (e.Cancel || e.Control == null)
            {
                if (e.Control != null)
                    e.Control.Dispose();
                return;
            }

            editArgs = e;
            Control editor = e.Control;
            editor.Bounds = bounds;
            editor.KeyDown += Editor_KeyDown;
            editor.LostFocus += Editor_LostFocus;
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            if (editor is TextBox)
                ((TextBox)editor).SelectAll();
        }

        /// <summary>Ends the current cell edit (if any) and puts the edited value.</summary>
        public void FinishCellEdit()
        {
            EndCellEdit(false);
        }

        internal virtual void CollectRows(List<OLVListItem> rows)
        {
            foreach (object model in objects)
                if (modelFilter == null || modelFilter.Filter(model))
                    rows.Add(new OLVListItem(model));
        }

        internal virtual void DecorateItem(OLVListItem item)
        {
        }

        private void FillItem(OLVListItem item)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                OLVColumn column = Columns[i] as OLVColumn;
                string text = column == null ? String.Empty : column.GetText(item.RowObject);
                if (i == 0)
                    item.Text = text;
                else if (i < item.SubItems.Count)
                    item.SubItems[i].Text = text;
                else
                    item.SubItems.Add(text);
            }
            DecorateItem(item);
            item.ForeColor = ForeColor;
            if (FormatRow != null)
                FormatRow(this, new FormatRowEventArgs(item));
        }

        private bool IsCellEditable(int subItemIndex)
        {
            OLVColumn column = subItemIndex >= 0 && subItemIndex < Columns.Count ? Columns[subItemIndex] as OLVColumn : null;
            return column != null && column.IsEditable && column.CanPut;
        }

        private void EndCellEdit(bool cancel)
        {
            if (editArgs == null || endingEdit)
                return;
            endingEdit = true;
            CellEditEventArgs e = editArgs;
            Control editor = e.Control;
            // Moving the focus first lets the editor's own LostFocus handlers run before the end.
            if (editor.ContainsFocus)
                Focus();
            e.Cancel = cancel;
            // The library raises CellEditFinishing before the value is written and
            // CellEditFinished after it, and gives handlers a NewValue; this stub raises only
            // CellEditFinished, before PutValue, has no NewValue, so handlers read the new text
            // from Control, and Cancel here keeps the model unchanged.
            if (CellEditFinished != null)
                CellEditFinished(this, e);
            if (!e.Cancel)
                e.Column.PutValue(e.RowObject, editor.Text);
            editor.KeyDown -= Editor_KeyDown;
            editor.LostFocus -= Editor_LostFocus;
            Controls.Remove(editor);
            editor.Dispose();
            editArgs = null;
            endingEdit = false;
            RefreshItem(e.ListViewItem);
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                EndCellEdit(e.KeyCode == Keys.Escape);
            }
        }

        private void Editor_LostFocus(object sender, EventArgs e)
        {
            if (endingEdit)
                return;
            CellEditEventArgs args = editArgs;
            MethodInvoker end = delegate
            {
                if (editArgs == args)
                    EndCellEdit(false);
            };
            if (IsHandleCreated)
                BeginInvoke(end);
            else
                end();
        }

        /// <summary>The row and column under a point of the client area.</summary>
        internal bool HitCell(Point p, out OLVListItem item, out int column)
        {
            item = null;
            column = -1;
            for (int i = TopItem != null ? TopItem.Index : 0; i < Items.Count; i++)
            {
                Rectangle row = Items[i].Bounds;
                if (row.Top > ClientSize.Height)
                    break;
                if (p.Y < row.Top || p.Y >= row.Bottom)
                    continue;
                int left = row.Left;
                for (int c = 0; c < Columns.Count; c++)
                {
                    if (p.X >= left && p.X < left + Columns[c].Width)
                    {
                        item = (OLVListItem)Items[i];
                        column = c;
                        return true;
                    }
                    left += Columns[c].Width;
                }
                return false;
            }
            return false;
        }

        internal Rectangle GetCellBounds(OLVListItem item, int subItemIndex)
        {
            Rectangle row = item.Bounds;
            int left = row.Left;
            for (int c = 0; c < subItemIndex; c++)
                left += Columns[c].Width;
            return new Rectangle(left, row.Top, Columns[subItemIndex].Width, row.Height);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OLVListItem item;
            int column;
            if (CellEditActivation == CellEditActivateMode.SingleClick && HitCell(e.Location, out item, out column) && IsCellEditable(column))
                StartCellEdit(item, column);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            OLVListItem item;
            int column;
            if (!HitCell(e.Location, out item, out column))
                return;
            if (CellEditActivation == CellEditActivateMode.DoubleClick && IsCellEditable(column))
                StartCellEdit(item, column);
            else
                OnCellDoubleClickedNotEdited(item, column);
        }

        internal virtual void OnCellDoubleClickedNotEdited(OLVListItem item, int column)
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int index = SelectedIndex;
            if (e.KeyCode != Keys.F2 || CellEditActivation == CellEditActivateMode.None || index < 0)
                return;
            for (int c = 0; c < Columns.Count; c++)
            {
                if (IsCellEditable(c))
                {
                    StartCellEdit((OLVListItem)Items[index], c);
                    e.Handled = true;
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CellToolTipGetter == null)
                return;
            OLVListItem item;
            int column;
            HitCell(e.Location, out item, out column);
            if (item == tipItem && column == tipColumn)
                return;
            tipItem = item;
            tipColumn = column;
            string text = null;
            if (item != null && Columns[column] is OLVColumn)
                text = CellToolTipGetter((OLVColumn)Columns[column], item.RowObject);
            if (toolTip == null)
                toolTip = new ToolTip();
            if (String.IsNullOrEmpty(text))
                toolTip.Hide(this);
            else
                toolTip.Show(text, this, e.X + 12, e.Y + 20);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            tipItem = null;
            tipColumn = -1;
            if (toolTip != null)
                toolTip.Hide(this);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }
}
