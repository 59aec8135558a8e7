// Stand-in for PresentationControls.CheckBoxComboBox: a combo box whose items each carry a check
// mark. Picking an item in the drop-down toggles its check; the box shows the checked items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxComboBox : ComboBox
    {
        private readonly List<object> checkedItems = new List<object>();

        /// <summary>
        /// Raised when the user toggles an item, or by ClearSelection(false).
        /// </summary>
        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Checks or unchecks every item whose text is the given one; silent keeps the event back.
        /// </summary>
        public void SetChecked(string text, bool isChecked, bool silent)
        {
            foreach (object item in Items)
            {
                if (GetItemText(item) == text)
                {
                    SetChecked(item, isChecked);
                }
            }
            Changed(silent);
        }

        /// <summary>
        /// The checked items in list order.
        /// </summary>
        public List<object> GetCheckedItems()
        {
            return Items.Cast<object>().Where(item => checkedItems.Contains(item)).ToList();
        }

        public bool IsAnyChecked()
        {
            return GetCheckedItems().Count > 0;
        }

        /// <summary>
        /// Checks or unchecks all items without raising the event.
        /// </summary>
        public void CheckAll(bool isChecked)
        {
            foreach (object item in Items)
            {
                SetChecked(item, isChecked);
            }
            Changed(true);
        }

        /// <summary>
        /// Unchecks all items and clears the selection; silent keeps the event back.
        /// </summary>
        public void ClearSelection(bool silent)
        {
            checkedItems.Clear();
            SelectedIndex = -1;
            Changed(silent);
        }

        /// <summary>
        /// The checked items' texts, comma separated.
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", GetCheckedItems().Select(item => GetItemText(item)));
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (SelectedIndex >= 0)
            {
                object item = Items[SelectedIndex];
                SetChecked(item, !checkedItems.Contains(item));
                SelectedIndex = -1;
                Changed(false);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            bool edit = e.Index < 0 || (e.State & DrawItemState.ComboBoxEdit) != 0;
            Rectangle textBounds = e.Bounds;
            if (!edit)
            {
                Rectangle box = new Rectangle(e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, checkedItems.Contains(Items[e.Index]) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                textBounds = new Rectangle(box.Right + 3, e.Bounds.Top, e.Bounds.Width - box.Right - 3, e.Bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, edit ? ToString() : GetItemText(Items[e.Index]), e.Font, textBounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        private void SetChecked(object item, bool isChecked)
        {
            checkedItems.Remove(item);
            if (isChecked)
            {
                checkedItems.Add(item);
            }
        }

        private void Changed(bool silent)
        {
            Invalidate();
            if (!silent && CheckBoxCheckedChanged != null)
            {
                CheckBoxCheckedChanged(this, EventArgs.Empty);
            }
        }
    }
}
