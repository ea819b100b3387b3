// Stand-in for the component classes of Stimulsoft.Report.Components (Stimulsoft Reports): the parts a report page
// is built of, found by name, switched on and off with Enabled. StiText and StiDataBand are what a layout holds
// besides the tables, images and charts CRViewer names: a text line and a band repeated for each row of a table.
using System;
using System.Collections.Generic;

namespace Stimulsoft.Report.Components
{
	public class StiComponent
	{
		public string Name { get; set; } = "";

		public bool Enabled { get; set; } = true;
	}

	public class StiContainer : StiComponent
	{
		public StiComponentsCollection Components { get; } = new StiComponentsCollection();
	}

	public class StiPage : StiContainer
	{
	}

	public class StiComponentsCollection : List<StiComponent>
	{
		public StiComponent this[string name]
		{
			get
			{
				return Find(c => string.Equals(c.Name, name, StringComparison.Ordinal));
			}
		}
	}

	/// <summary>The text of a text component: literal text and {Table.Column} references filled when rendered.</summary>
	public class StiExpression
	{
		public StiExpression()
		{
		}

		public StiExpression(string value)
		{
			Value = value;
		}

		public string Value { get; set; } = "";
	}

	internal class StiText : StiComponent
	{
		public StiExpression Text { get; set; } = new StiExpression();
	}

	internal class StiDataBand : StiContainer
	{
		/// <summary>Name of the table whose rows the band repeats its components for; empty: once.</summary>
		public string DataSourceName { get; set; } = "";
	}

	public class StiImage : StiComponent
	{
		public System.Drawing.Image Image { get; set; }

		/// <summary>Expression naming a column ({Table.Column}) of images or image bytes; empty: Image is shown.</summary>
		internal string DataColumn { get; set; } = "";
	}
}
