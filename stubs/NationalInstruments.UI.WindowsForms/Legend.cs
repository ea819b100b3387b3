// Stand-in for NationalInstruments.UI.WindowsForms.Legend (Measurement Studio): a control listing legend items,
// each drawn as a short line in its plot's LineColor followed by the item's text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class Legend : Control, ISupportInitialize
    {
        private const int LineLength = 20;

        public Legend()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Items = new ItemCollection<LegendItem>();
            Items.Changed += delegate
            {
                OnItemsChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
                Invalidate();
            };
        }

        public event CollectionChangeEventHandler ItemsChanged;

        public ItemCollection<LegendItem> Items { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected virtual void OnItemsChanged(CollectionChangeEventArgs e)
        {
            CollectionChangeEventHandler handler = ItemsChanged;
            if (handler != null)
                handler(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int rowHeight = Math.Max(Font.Height, 1) + 2;
            int y = 1;
            foreach (LegendItem item in Items)
            {
                int middle = y + rowHeight / 2;
                if (item.Source != null)
                {
                    using (Pen pen = new Pen(item.Source.LineColor, Math.Max(1F, item.Source.LineWidth)))
                        e.Graphics.DrawLine(pen, 2, middle, 2 + LineLength, middle);
                }
                TextRenderer.DrawText(e.Graphics, item.Text ?? string.Empty, Font, new Point(LineLength + 6, y), ForeColor);
                y += rowHeight;
            }
            base.OnPaint(e);
        }
    }
}
