/*
 * Reads a BLU configuration file into the viewer. It clears earlier BLU samples and scatter data,
 * applies the file's test and table settings, then parses samples on a background task while a
 * progress bar shows. Once the samples arrive, it reads profile values, exports the result,
 * enables the BLU controls and hides the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultImport;
using Nini.Config;

namespace ZALRINIA.Aplikacija.BATApp
{
	public partial class BATViewer : Form
	{
		internal async void LoadBluConfigFile(string configPath, bool import)
		{
			IniConfigSource configSource = new IniConfigSource(configPath);
			results.BLU_ResetBluSamples();
			bluPanel1.scatterClearData(false);
			ImportBLU.updateTestSettings(configSource, testSettings, test_settings, import);
			if (results.IbarTests.Count > 0)
			{
				test_settings.Cell_voltage_monitoring_mode = "IBAR";
			}
			if (testSettings.CC_mode)
			{
				dischargeValues.SetVisibleCP(testSettings.CC_load);
			}
			// The returned settings and info replace the current ones only when no IBAR tests are
			// loaded.
			Tuple<TestSettings2, TestInfo> tuple = ImportBLU.updateTablesSettingsInfo(configSource, testSettings, test_settings, test_info);
			if (results.IbarTests.Count == 0)
			{
				test_settings = tuple.Item1;
				test_info = tuple.Item2;
			}
			UpdateGUIFromOpenFilestreamConstructor();
			// Samples are parsed off the UI thread. The await resumes on the form's context before
			// the controls are touched.
			Task<Results> samplesTask = Task<Results>.Factory.StartNew(() => ImportBLU.getSamplesFromConfigFile(configSource, results));
			ProgressBarVisible(true, TestPlan.DataSetExport.getLocalizableString("LoadingBLUData"));
			results = await samplesTask;
			testSettings.ProfileValues = ImportBLU.getProfileValuesFromConfigFile(configSource);
			if (testSettings.ProfileValues.Count > 0)
			{
				// The test value comes from the third column of the first profile row. Commas
				// become dots, so "1,5" parses as 1.5.
				testSettings.Test_value = Convert.ToDouble(testSettings.ProfileValues[0][2].Replace(',', '.'), CultureInfo.InvariantCulture);
			}
			exportBLUResult();
			toolStripControl1.setEnabled(true);
			StartUITask(_enable_BLUControlButtons, false, new List<string>
			{
				""
			});
			results.updated = false;
			SetStatusBarData();
			switchButton1.Visible = true;
			switchButton1.Value = true;
			ProgressBarVisible(false, TestPlan.DataSetExport.getLocalizableString("GeneratingReport"));
		}
	}
}
