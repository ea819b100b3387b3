// Stand-in for Stimulsoft.Report.Viewer.StiViewerControl (Stimulsoft Reports): a scrollable panel showing the
// rendered pages of its report one under another, plainly: texts, tables as grids of cells, images and charts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Components.Table;

namespace Stimulsoft.Report.Viewer
{
	public enum StiPageViewMode
	{
		Continuous
	}

	public delegate void StiTextEditorEventHandler(object sender, StiTextEditorEventArgs e);

	public class StiTextEditorEventArgs : EventArgs
	{
	}

	public class StiViewerControl : Panel
	{
		private const int PageWidth = 794;

		private const int PageMargin = 38;

		private const int Gap = 20;

		private StiReport report;

		private float zoom = 1f;

		public StiViewerControl()
		{
			AutoScroll = true;
			DoubleBuffered = true;
			BackColor = Color.DarkGray;
		}

		public StiReport Report
		{
			get
			{
				return report;
			}
			set
			{
				if (report != null)
				{
					report.Rendered -= Report_Rendered;
				}
				report = value;
				if (report != null)
				{
					report.Rendered += Report_Rendered;
				}
				LayOut();
			}
		}

		/// <summary>
		/// PageViewMode and the Show flags are only stored here; pages are always laid one under
		/// another, and there is no toolbar or bookmarks panel for the flags to hide. In the
		/// Stimulsoft viewer, these settings pick the page layout and show or hide those parts.
		/// </summary>
		public StiPageViewMode PageViewMode { get; set; }

		public bool ShowBookmarksPanel { get; set; } = true;

		public bool ShowCloseButton { get; set; } = true;

		public bool ShowEditor { get; set; } = true;

		public bool ShowOpen { get; set; } = true;

		public bool ShowSendEMail { get; set; } = true;

		public bool ShowSendEMailDocumentFile { get; set; } = true;

		public bool ShowZoom { get; set; } = true;

		/// <summary>Raised when the text editor of a page's text closes (this viewer has no editor).</summary>
		public event StiTextEditorEventHandler TextEditorClose;

		/// <summary>Shows the pages at the given size in percent.</summary>
		public void SetZoom(double percent)
		{
			zoom = (float)(percent / 100.0);
			LayOut();
		}

		private void Report_Rendered(object sender, EventArgs e)
		{
			LayOut();
		}

		private IEnumerable<StiPage> Pages => report != null ? (IEnumerable<StiPage>)report.RenderedPages : new StiPage[0];

		private void LayOut()
		{
			float height = Gap;
			using (var bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				foreach (StiPage page in Pages)
				{
					height += DrawPage(g, page, height, false) + Gap;
				}
			}
			AutoScrollMinSize = new Size((int)((PageWidth + 2 * Gap) * zoom), (int)(height * zoom));
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			e.Graphics.ScaleTransform(zoom, zoom);
			float top = Gap;
			foreach (StiPage page in Pages)
			{
				top += DrawPage(e.Graphics, page, top, true) + Gap;
			}
		}

		/// <summary>Lays out (and with draw, draws) a page at top; returns its height.</summary>
		private float DrawPage(Graphics g, StiPage page, float top, bool draw)
		{
			float width = PageWidth - 2 * PageMargin;
			float y = top + PageMargin;
			var items = new List<Action>();
			foreach (StiComponent component in page.Components)
			{
				float x = Gap + PageMargin;
				float itemTop = y;
				if (component is StiText text)
				{
					float h = g.MeasureString(text.Text.Value, Font, (int)width).Height;
					if (draw)
					{
						items.Add(() => g.DrawString(text.Text.Value, Font, Brushes.Black, new RectangleF(x, itemTop, width, h)));
					}
					y += h + 4;
				}
				else if (component is StiTable table && table.ColumnCount > 0)
				{
					float cellWidth = width / table.ColumnCount;
					for (int row = 0; row < table.RowCount; row++)
					{
						float h = 0;
						for (int col = 0; col < table.ColumnCount && row * table.ColumnCount + col < table.Components.Count; col++)
						{
							string value = ((StiTableCell)table.Components[row * table.ColumnCount + col]).Text.Value;
							h = Math.Max(h, g.MeasureString(value, Font, (int)cellWidth - 4).Height + 4);
						}
						float rowTop = y;
						float rowHeight = h;
						int r = row;
						if (draw)
						{
							items.Add(() =>
							{
								for (int col = 0; col < table.ColumnCount && r * table.ColumnCount + col < table.Components.Count; col++)
								{
									var cell = new RectangleF(x + col * cellWidth, rowTop, cellWidth, rowHeight);
									g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
									cell.Inflate(-2, -2);
									g.DrawString(((StiTableCell)table.Components[r * table.ColumnCount + col]).Text.Value, Font, Brushes.Black, cell);
								}
							});
						}
						y += h;
					}
					y += 6;
				}
				else if (component is StiImage image && image.Image != null)
				{
					float w = Math.Min(image.Image.Width, width);
					float h = image.Image.Height * w / image.Image.Width;
					if (draw)
					{
						items.Add(() => g.DrawImage(image.Image, x, itemTop, w, h));
					}
					y += h + 6;
				}
			}
			float height = y + PageMargin - top;
			if (draw)
			{
				g.FillRectangle(Brushes.White, Gap, top, PageWidth, height);
				g.DrawRectangle(Pens.Black, Gap, top, PageWidth, height);
				foreach (Action item in items)
				{
					item();
				}
			}
			return height;
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			Invalidate();
		}
	}
}
