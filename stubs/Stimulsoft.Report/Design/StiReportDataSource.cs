// Stand-in for Stimulsoft.Report.Design.StiReportDataSource (Stimulsoft Reports): an object registered with a report
// under a name at design time; a DataSet's tables become data the report's expressions can name.
namespace Stimulsoft.Report.Design
{
	public class StiReportDataSource
	{
		public StiReportDataSource(string name, object item)
		{
			Name = name;
			Item = item;
		}

		public string Name { get; set; }

		public object Item { get; set; }
	}
}
