// Stand-in for Stimulsoft.Report.StiReport (Stimulsoft Reports): a report that keeps the pages and components of its
// layout (read from ReportSource, see StiLayoutReader), the data registered with it and the pages it rendered.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Engine;

namespace Stimulsoft.Report
{
	public class StiReport : Component
	{
		private string reportSource = "";

		private readonly List<DataSet> registeredData = new List<DataSet>();

		private Dictionary<string, DataTable> dictionary;

		public StiPagesCollection Pages { get; } = new StiPagesCollection();

		public List<StiReportDataSource> ReportDataSources { get; } = new List<StiReportDataSource>();

		public System.Net.CookieContainer CookieContainer { get; set; }

		public StiEngineVersion EngineVersion { get; set; }

		public string[] ReferencedAssemblies { get; set; } = new string[0];

		public string ReportAlias { get; set; } = "";

		public string ReportGuid { get; set; } = "";

		public string ReportName { get; set; } = "";

		public StiReportUnitType ReportUnit { get; set; }

		public StiReportLanguageType ScriptLanguage { get; set; }

		public bool UseProgressInThread { get; set; }

		/// <summary>The layout: its pages and their components replace the ones the report had.</summary>
		public string ReportSource
		{
			get
			{
				return reportSource;
			}
			set
			{
				reportSource = value ?? "";
				Pages.Clear();
				Pages.AddRange(StiLayoutReader.Read(reportSource));
			}
		}

		/// <summary>The tables the report's expressions can name, by table name; made by Compile.</summary>
		internal Dictionary<string, DataTable> Dictionary => dictionary;

		internal StiPagesCollection RenderedPages { get; } = new StiPagesCollection();

		internal event EventHandler Rendered;

		/// <summary>Registers a data set: its tables are named in expressions by their table names.</summary>
		public void RegData(DataSet dataSet)
		{
			registeredData.RemoveAll(d => d == dataSet || d.DataSetName == dataSet.DataSetName);
			registeredData.Add(dataSet);
			dictionary = null;
		}

		/// <summary>Makes the dictionary: the tables of the design-time data sources, then of the registered data.</summary>
		public void Compile()
		{
			var tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
			foreach (DataSet dataSet in ReportDataSources.Select(s => s.Item).OfType<DataSet>().Concat(registeredData))
			{
				foreach (DataTable table in dataSet.Tables)
				{
					tables[table.TableName] = table;
				}
			}
			dictionary = tables;
		}

		/// <summary>Renders the enabled pages with the registered data into RenderedPages.</summary>
		public void Render(bool showProgress)
		{
			if (dictionary == null)
			{
				Compile();
			}
			RenderedPages.Clear();
			RenderedPages.AddRange(new StiRenderer(dictionary).Render(Pages));
			Rendered?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>For reading what the rendered pages show: their texts and table cells' texts, in order.</summary>
		public List<string> GetRenderedTexts()
		{
			var texts = new List<string>();
			foreach (StiComponent component in RenderedPages.SelectMany(p => p.Components))
			{
				if (component is StiText text)
				{
					texts.Add(text.Text.Value);
				}
				else if (component is Components.Table.StiTable table)
				{
					texts.AddRange(table.Components.OfType<Components.Table.StiTableCell>().Select(c => c.Text.Value));
				}
			}
			return texts;
		}

		/// <summary>For reading what the rendered pages show: the pictures (images, drawn charts) of the named component.</summary>
		public List<System.Drawing.Image> GetRenderedImages(string componentName)
		{
			return RenderedPages.SelectMany(p => p.Components).OfType<StiImage>().Where(i => i.Name == componentName).Select(i => i.Image).ToList();
		}

		/// <summary>Every component of the report, pages included, in layout order.</summary>
		public StiComponentsCollection GetComponents()
		{
			var all = new StiComponentsCollection();
			foreach (StiPage page in Pages)
			{
				AddWithChildren(page, all);
			}
			return all;
		}

		public StiComponent GetComponentByName(string componentName)
		{
			return GetComponents()[componentName];
		}

		private static void AddWithChildren(StiComponent component, StiComponentsCollection all)
		{
			all.Add(component);
			if (component is StiContainer container)
			{
				foreach (StiComponent child in container.Components)
				{
					AddWithChildren(child, all);
				}
			}
		}
	}

	public class StiPagesCollection : List<StiPage>
	{
		public StiPage this[string name]
		{
			get
			{
				return Find(p => string.Equals(p.Name, name, StringComparison.Ordinal));
			}
		}
	}

	public enum StiReportUnitType
	{
		Centimeters
	}

	public enum StiReportLanguageType
	{
		CSharp
	}

	/// <summary>Settings shared by all reports.</summary>
	public static class StiOptions
	{
		public static class Engine
		{
			public static class Image
			{
				/// <summary>True: a rendered page gets its own copy of each image, so later changes of the
				/// component's image leave the rendered page as it was.</summary>
				public static bool UseImageCloning { get; set; }
			}
		}
	}
}
