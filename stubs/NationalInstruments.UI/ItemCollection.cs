// Stand-in for the item collections of NationalInstruments.UI (Measurement Studio): the lists of plots, axes,
// cursors, legend items and custom divisions a graph or legend holds; they report their changes to the owner.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.UI
{
    public class ItemCollection<T> : Collection<T>
    {
        public event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
