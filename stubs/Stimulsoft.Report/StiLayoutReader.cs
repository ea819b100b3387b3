// Stand-in for the layout loading of Stimulsoft Reports: reads a report's pages and components from the XML text put
// into StiReport.ReportSource. The text is this stand-in's own plain form:
//   <StiReport>
//     <StiPage Name="PageSettings1">                         pages and components: Name, and Enabled="false" to start off
//       <StiText Name="TextStation">Station: {GeneralData.StationName}</StiText>
//       <StiImage Name="Logo" />                             shows the image set in code,
//       <StiImage Name="ImageDischarge">{images.image2}</StiImage>   or the picture (or its bytes) in a column
//       <StiTable Name="TestLimits2" ColumnCount="4">        cells row by row; RowCount follows
//         <StiTableCell Name="cellCurrent">Current</StiTableCell> ...
//       </StiTable>
//       <StiDataBand Name="DataBandBLUResults" DataSource="dtResults"> ... </StiDataBand>   repeated for each row
//       <StiChart Name="ChartScanV" Width="700" Height="320">
//         <StiSeries DataSource="dtBVR_v" Argument="Cell" Value="Value" SplitBy="Test" />
//       </StiChart>
//     </StiPage>
//   </StiReport>
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Stimulsoft.Report.Chart;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Components.Table;

namespace Stimulsoft.Report
{
	internal static class StiLayoutReader
	{
		public static List<StiPage> Read(string source)
		{
			var pages = new List<StiPage>();
			if (source.Trim() == "")
			{
				return pages;
			}
			foreach (XElement element in XElement.Parse(source).Elements())
			{
				if (!(ReadComponent(element) is StiPage page))
				{
					throw new InvalidDataException("Report layout: " + element.Name + " stands outside a page");
				}
				pages.Add(page);
			}
			return pages;
		}

		private static StiComponent ReadComponent(XElement element)
		{
			StiComponent component;
			switch (element.Name.LocalName)
			{
				case "StiPage":
					component = new StiPage();
					break;
				case "StiDataBand":
					component = new StiDataBand { DataSourceName = (string)element.Attribute("DataSource") ?? "" };
					break;
				case "StiText":
					component = new StiText { Text = new StiExpression(element.Value) };
					break;
				case "StiImage":
					component = new StiImage { DataColumn = element.Value.Trim() };
					break;
				case "StiTable":
					component = new StiTable { ColumnCount = (int?)element.Attribute("ColumnCount") ?? 1 };
					break;
				case "StiTableCell":
					component = new StiTableCell { Text = new StiExpression(element.Value) };
					break;
				case "StiChart":
					component = ReadChart(element);
					break;
				default:
					throw new InvalidDataException("Report layout: unknown component " + element.Name);
			}
			component.Name = (string)element.Attribute("Name") ?? "";
			component.Enabled = (bool?)element.Attribute("Enabled") ?? true;
			if (component is StiContainer container)
			{
				foreach (XElement child in element.Elements())
				{
					container.Components.Add(ReadComponent(child));
				}
			}
			if (component is StiTable table)
			{
				table.RowCount = (table.Components.Count + table.ColumnCount - 1) / table.ColumnCount;
			}
			return component;
		}

		private static StiChart ReadChart(XElement element)
		{
			var chart = new StiChart
			{
				Width = (int?)element.Attribute("Width") ?? 700,
				Height = (int?)element.Attribute("Height") ?? 320
			};
			foreach (XElement series in element.Elements("StiSeries"))
			{
				chart.Series.Add(new StiSeries
				{
					DataSourceName = (string)series.Attribute("DataSource") ?? "",
					ArgumentColumn = (string)series.Attribute("Argument") ?? "",
					ValueColumn = (string)series.Attribute("Value") ?? "",
					SplitColumn = (string)series.Attribute("SplitBy") ?? ""
				});
			}
			return chart;
		}
	}
}
