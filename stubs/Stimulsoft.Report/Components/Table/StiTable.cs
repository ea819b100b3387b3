// Stand-in for Stimulsoft.Report.Components.Table (Stimulsoft Reports): a grid of text cells kept row by row in
// Components, whose rows and columns CRViewer deletes by index.
using System.Linq;

namespace Stimulsoft.Report.Components.Table
{
	public class StiTable : StiContainer
	{
		internal int RowCount { get; set; }

		internal int ColumnCount { get; set; }

		/// <summary>Deletes the rows from startIndex to endIndex (both counted from 0, both deleted).</summary>
		public void DeleteRows(int startIndex, int endIndex)
		{
			int count = endIndex - startIndex + 1;
			Components.RemoveRange(startIndex * ColumnCount, count * ColumnCount);
			RowCount -= count;
		}

		/// <summary>Deletes the columns from startIndex to endIndex (both counted from 0, both deleted).</summary>
		public void DeleteColumns(int startIndex, int endIndex)
		{
			int count = endIndex - startIndex + 1;
			var kept = Components.Where((c, i) => i % ColumnCount < startIndex || i % ColumnCount > endIndex).ToList();
			Components.Clear();
			Components.AddRange(kept);
			ColumnCount -= count;
		}
	}

	public class StiTableCell : StiComponent
	{
		public StiExpression Text { get; set; } = new StiExpression();
	}
}
