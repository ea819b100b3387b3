// Stand-in for the rendering engine of Stimulsoft Reports (Stimulsoft.Report.Engine): turns the enabled pages of a
// report into rendered pages of plain components: texts and table cells with their {Table.Column} references filled
// from the report's data, images, and charts drawn as pictures. A data band repeats its components for each row.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Stimulsoft.Report.Chart;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Components.Table;

namespace Stimulsoft.Report.Engine
{
	public enum StiEngineVersion
	{
		EngineV2
	}

	internal class StiRenderer
	{
		private static readonly Regex reference = new Regex(@"\{([^{}.]+)\.([^{}]+)\}");

		private readonly Dictionary<string, DataTable> dictionary;

		private readonly Dictionary<string, DataRow> currentRows = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);

		public StiRenderer(Dictionary<string, DataTable> dictionary)
		{
			this.dictionary = dictionary;
		}

		public List<StiPage> Render(IEnumerable<StiPage> pages)
		{
			var rendered = new List<StiPage>();
			foreach (StiPage page in pages)
			{
				if (page.Enabled)
				{
					var renderedPage = new StiPage { Name = page.Name };
					RenderComponents(page, renderedPage.Components);
					rendered.Add(renderedPage);
				}
			}
			return rendered;
		}

		private void RenderComponents(StiContainer container, StiComponentsCollection output)
		{
			foreach (StiComponent component in container.Components)
			{
				if (!component.Enabled)
				{
					continue;
				}
				if (component is StiDataBand band)
				{
					RenderBand(band, output);
				}
				else if (component is StiText text)
				{
					output.Add(new StiText { Name = text.Name, Text = new StiExpression(Fill(text.Text.Value)) });
				}
				else if (component is StiTable table)
				{
					var renderedTable = new StiTable { Name = table.Name, RowCount = table.RowCount, ColumnCount = table.ColumnCount };
					foreach (StiComponent cell in table.Components)
					{
						var tableCell = cell as StiTableCell;
						string value = tableCell != null && tableCell.Enabled ? Fill(tableCell.Text.Value) : "";
						renderedTable.Components.Add(new StiTableCell { Name = cell.Name, Text = new StiExpression(value) });
					}
					output.Add(renderedTable);
				}
				else if (component is StiImage image)
				{
					Image picture = image.DataColumn == "" ? image.Image : ImageOf(image.DataColumn);
					if (picture != null)
					{
						if (StiOptions.Engine.Image.UseImageCloning)
						{
							picture = (Image)picture.Clone();
						}
						output.Add(new StiImage { Name = image.Name, Image = picture });
					}
				}
				else if (component is StiChart chart)
				{
					output.Add(new StiImage { Name = chart.Name, Image = chart.Draw(Table) });
				}
				else if (component is StiContainer inner)
				{
					RenderComponents(inner, output);
				}
			}
		}

		private void RenderBand(StiDataBand band, StiComponentsCollection output)
		{
			if (band.DataSourceName == "")
			{
				RenderComponents(band, output);
				return;
			}
			DataTable table = Table(band.DataSourceName);
			if (table == null)
			{
				return;
			}
			foreach (DataRow row in table.Rows)
			{
				currentRows[band.DataSourceName] = row;
				RenderComponents(band, output);
			}
			currentRows.Remove(band.DataSourceName);
		}

		private DataTable Table(string name)
		{
			dictionary.TryGetValue(name, out DataTable table);
			return table;
		}

		/// <summary>The row a reference to the table reads: the band's current row, else the table's first row.</summary>
		private DataRow RowOf(DataTable table)
		{
			if (currentRows.TryGetValue(table.TableName, out DataRow row))
			{
				return row;
			}
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		/// <summary>Replaces each {Table.Column} of the text by the column's value; a reference to a table or column
		/// the report doesn't know stays as written.</summary>
		private string Fill(string text)
		{
			return reference.Replace(text ?? "", m =>
			{
				DataTable table = Table(m.Groups[1].Value);
				if (table == null || !table.Columns.Contains(m.Groups[2].Value))
				{
					return m.Value;
				}
				DataRow row = RowOf(table);
				return row == null ? "" : Convert.ToString(row[m.Groups[2].Value], CultureInfo.CurrentCulture);
			});
		}

		/// <summary>The picture a {Table.Column} reference names: an image, or the bytes of one.</summary>
		private Image ImageOf(string expression)
		{
			Match m = reference.Match(expression);
			DataTable table = m.Success ? Table(m.Groups[1].Value) : null;
			if (table == null || !table.Columns.Contains(m.Groups[2].Value))
			{
				return null;
			}
			DataRow row = RowOf(table);
			object value = row?[m.Groups[2].Value];
			if (value is Image picture)
			{
				return picture;
			}
			if (value is byte[] bytes && bytes.Length > 0)
			{
				try
				{
					return Image.FromStream(new MemoryStream(bytes));
				}
				catch (ArgumentException)
				{
					return null;
				}
			}
			return null;
		}
	}
}
