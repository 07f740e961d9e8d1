/*
 * Keeps an ordered list of ViewBarPage items and reports every change through a single Changed
 * event. Insertions, removals, replacements and clears on the inner list reach the completion
 * hooks, which call RaiseChanged. The typed add and insert methods also subscribe to each page's
 * own Changed event, so edits inside a page bubble up through item_Changed to the same event.
 */
namespace DALMEMEX.Controls.Bars {
    using System;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using System.Windows.Forms;

    [Serializable]
    public class ViewBarPageCollection : CollectionBase {
        public event EventHandler Changed;

        public ViewBarPageCollection() {}

        public void CopyTo(Array array, int index) {
            this.List.CopyTo(array, index);
        }

        protected override void OnClearComplete() {
            base.OnClearComplete();
            RaiseChanged();
        }
        protected override void OnInsertComplete(int index, object value) {
            base.OnInsertComplete(index, value);
            RaiseChanged();
        }
        protected override void OnRemoveComplete(int index, object value) {
            base.OnRemoveComplete(index, value);
            RaiseChanged();
        }
        protected override void OnSetComplete(int index, object oldValue, object newValue) {
            base.OnSetComplete(index, oldValue, newValue);
            RaiseChanged();
        }
        protected override void OnInsert(int index, object value) {
            base.OnInsert(index, value);
        }

        public int Add(ViewBarPage item) {
            int retval = this.List.Add(item);
            // Subscribing lets a change inside the page raise this collection's Changed through
            // item_Changed; the return value is the page's index in the inner list.
            item.Changed += new EventHandler(item_Changed);
            RaiseChanged();
            return retval;
        }

        public void AddRange(ViewBarPage[] items) {
            foreach(ViewBarPage item in items) {
                item.Changed += new EventHandler(item_Changed);
                this.List.Add(item);
            }
            RaiseChanged();
        }

        public void Insert(int index,ViewBarPage item) {
            item.Changed += new EventHandler(item_Changed);
            this.List.Insert(index, item);
            RaiseChanged();
        }

        public void RemoveAt(int index) {
            // An index outside the list throws here, before the handler is detached or anything is
            // removed.
            ViewBarPage item = (ViewBarPage)this.List[index];
            // A new delegate still detaches the earlier one, since delegate removal matches by
            // target and method.
            item.Changed -= new EventHandler(item_Changed);
            this.List.RemoveAt(index);
            RaiseChanged();
        }

        public void Remove(ViewBarPage item) {
            // Absent pages are ignored, so no handler is detached and no event fires for them.
            if(!this.List.Contains(item))
                return;
            item.Changed -= new EventHandler(item_Changed);
            this.List.Remove(item);
            RaiseChanged();
        }

        public bool Contains(ViewBarPage item) {
            return this.List.Contains(item);
        }

        public int IndexOf(ViewBarPage item) {
            return this.List.IndexOf(item);
        }

        public ViewBarPage this[int index] {
            get {
                // Valid indices run from 0 to Count - 1.
                if(index<0||index>=this.Count)
                    throw new ArgumentOutOfRangeException("index",index.ToString(),"Index out of range.");

                return (ViewBarPage)this.List[index];
            }
        }

        public void RaiseChanged() {
            if(this.Changed!=null)
                this.Changed(this,null);
        }
        private void item_Changed(object sender, EventArgs e) {
            RaiseChanged();
        }
    }
}
