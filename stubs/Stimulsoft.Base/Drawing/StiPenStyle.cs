// Stand-in for Stimulsoft.Base.Drawing.StiPenStyle (Stimulsoft Reports): the dash style of a line drawn in a report.
namespace Stimulsoft.Base.Drawing
{
	public enum StiPenStyle
	{
		Dash
	}
}
