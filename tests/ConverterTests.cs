/*
 * Runs the converter and analysis jobs on recordings from BinMaker and checks the files and charts
 * they produce by counting rows, points and fields. Each test writes its own temp files, converts
 * a .bin to raw CSV where it needs one, and feeds the result to DataConverter, EpochConverter or a
 * Viewer. A Viewer must load a file and plot the main chart before a portion can be selected,
 * plotted in the subset chart, and then saved or exported.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace JalsaVio.Tests
{
    /// <summary>
    /// The Data Converter and Data Analysis jobs, through DataConverter, EpochConverter and
    /// Viewer as their views call them.
    /// </summary>
    public class ConverterTests
    {
        static string[] DataRows(string csv)
        {
            // Data rows start after the 100 header lines of every CSV written here, and blank
            // lines are dropped, so only sample or epoch rows are counted.
            return File.ReadLines(csv).Skip(100).Where(l => l != "").ToArray();
        }

        [Fact]
        public void BinConvertsToCsvWithHeaderAndEverySample()
        {
            string csv = BinMaker.TempFile(".csv");
            Assert.Equal(eReturn.SUCCESS, new DataConverter().ConvertSingleBinToCsv(BinMaker.Write(5), csv));
            // Row 5, counted from zero, carries the application name and version.
            Assert.Equal("Application name & version," + VersionInfo.ApplicationTitleVersion, File.ReadLines(csv).ElementAt(5));
            // Every sample becomes one row: 5 pages × 300 points = 1500.
            Assert.Equal(5 * 300, DataRows(csv).Length);
        }

        [Fact]
        public void TwoBinsCombineIntoOneCsv()
        {
            string csv = BinMaker.TempFile(".csv");
            // Two serials in one output, with rows adding up to 3 × 300 + 2 × 300 = 1500.
            var bins = new List<string> { BinMaker.Write(3, "111111"), BinMaker.Write(2, "222222") };
            Assert.Equal(eReturn.SUCCESS, new DataConverter().ConvertMultipleBinToCsv(bins, csv));
            Assert.Equal(5 * 300, DataRows(csv).Length);
        }

        [Fact]
        public void CorruptedBinsAreReported()
        {
            string broken = BinMaker.TempFile(".bin");
            // A header whose page count is not a number.
            File.WriteAllText(broken, "Device Identity\r\nMemory Status\r\nNumber of Pages:x\r\n");
            var converter = new DataConverter();
            // With one readable file among the inputs, the result is CORRUPTED_BIN_FILE. When no
            // input reads, including a path that does not exist, the result is
            // ALL_FILES_CORRUPTED.
            Assert.Equal(eReturn.CORRUPTED_BIN_FILE, converter.ConvertMultipleBinToCsv(new List<string> { BinMaker.Write(2), broken }, BinMaker.TempFile(".csv")));
            Assert.Equal(eReturn.ALL_FILES_CORRUPTED, converter.ConvertMultipleBinToCsv(new List<string> { broken, broken + ".missing" }, BinMaker.TempFile(".csv")));
            // A non-hex line inside each page also counts as a corrupted file.
            Assert.Equal(eReturn.CORRUPTED_BIN_FILE, converter.ConvertSingleBinToCsv(BinMaker.Write(2, extraPageLine: "not hex"), BinMaker.TempFile(".csv")));
        }

        [Fact]
        public void AnExistingOutputIsReplaced()
        {
            string csv = BinMaker.TempFile(".csv");
            // A 100000-byte file already at the output path must leave no trailing text behind, so
            // exactly 300 rows remain.
            File.WriteAllText(csv, new string('x', 100000));
            Assert.Equal(eReturn.SUCCESS, new DataConverter().ConvertSingleBinToCsv(BinMaker.Write(1), csv));
            Assert.Equal(300, DataRows(csv).Length);
        }

        [Fact]
        public void BinAndRawCsvConvertToEpochsOfThePeriod()
        {
            // Ten pages of three seconds each give 30 s of samples.
            string bin = BinMaker.Write(10), raw = BinMaker.TempFile(".csv");
            new DataConverter().ConvertSingleBinToCsv(bin, raw);
            uint recovered;
            string epochs5 = BinMaker.TempFile(".csv"), epochs10 = BinMaker.TempFile(".csv"), compensated = BinMaker.TempFile(".csv"), fromCsv = BinMaker.TempFile(".csv");
            var converter = new DataConverter();
            Assert.Equal(eReturn.SUCCESS, converter.CompressBinToCSV(bin, epochs5, 5, 0, out recovered));
            Assert.Equal(0u, recovered);
            Assert.Equal(eReturn.SUCCESS, converter.CompressBinToCSV(bin, epochs10, 10, 0, out recovered));
            // A compensation of -0.0035 must change field 3 of the first 10 s epoch compared with
            // the uncompensated run.
            Assert.Equal(eReturn.SUCCESS, converter.CompressBinToCSV(bin, compensated, 10, -0.0035f, out recovered));
            Assert.Equal(eReturn.SUCCESS, new EpochConverter().SampleCSVFile(raw, fromCsv, 10));
            // Ten pages of three seconds: five 5 s epochs and two 10 s epochs are closed; the last stays open.
            Assert.Equal(5, DataRows(epochs5).Length);
            Assert.Equal(2, DataRows(epochs10).Length);
            Assert.NotEqual(DataRows(epochs10)[0].Split(',')[3], DataRows(compensated)[0].Split(',')[3]);
            // Epochs computed from the raw CSV must number the same as those from the .bin, two
            // rows of 10 s.
            Assert.Equal(DataRows(epochs10).Length, DataRows(fromCsv).Length);
        }

        [Fact]
        public void RawCsvThatIsNotARecordingIsRefused()
        {
            string text = BinMaker.TempFile(".csv");
            File.WriteAllText(text, "a,b\r\n1,2\r\n");
            // A CSV without the recording header must not convert.
            Assert.NotEqual(eReturn.SUCCESS, new EpochConverter().SampleCSVFile(text, BinMaker.TempFile(".csv"), 10));
        }

        static Chart AnalysisChart(string area)
        {
            // The Viewer plots into a chart area named by the caller; the tests use one name for
            // the main chart and another for the subset chart.
            var chart = new Chart();
            chart.ChartAreas.Add(area);
            return chart;
        }

        static Viewer AllChannels()
        {
            // All six channels are on, which gives the six series asserted after plotting.
            return new Viewer { AccXChecked = true, AccYChecked = true, AccZChecked = true, LightMeterChecked = true, ButtonStatusChecked = true, TempChecked = true };
        }

        [Fact]
        public void BinAndCsvOpenAndPlot()
        {
            string bin = BinMaker.Write(4), csv = BinMaker.TempFile(".csv"), written = BinMaker.TempFile(".bin");
            // The raw CSV is the third input plotted below.
            new DataConverter().ConvertSingleBinToCsv(bin, csv);
            // As the library writes a .bin, which is how streamed data is filed.
            using (var device = VelmeFen.GeneaLibrary.GeneaDeviceManager.CreateFileDevice(bin, new VelmeFen.DotNetLibrary.ErrorLog()))
            using (var filer = new VelmeFen.GeneaLibrary.GeneaDeviceFiler(device, written))
            {
                // The filer copies the source recording into written, and both objects are
                // disposed before the loop opens that file again.
                filer.CreateFile();
                filer.WriteStoredData();
            }
            foreach (string file in new[] { bin, written, csv })
            {
                bool isBin = file != csv;
                Viewer viewer = AllChannels();
                // For a CSV, 101 is passed, one past the 100 header lines that DataRows skips.
                Assert.Equal(eReturn.SUCCESS, isBin ? viewer.GetDataFromBINFile(file) : viewer.GetDataFromCSVFile(file, 101));
                Chart chart = AnalysisChart("m_DataAnalysisChartArea");
                Assert.Equal(eReturn.SUCCESS, viewer.PlotDataAnalysisGraph(chart));
                // A .bin plots every sixth sample of a page, a CSV every sample.
                Assert.Equal(isBin ? 200 : 1200, chart.Series["AccX"].Points.Count);
                Assert.Equal(6, chart.Series.Count);
            }
        }

        [Fact]
        public void SelectedPortionPlotsAndSaves()
        {
            string bin = BinMaker.Write(4);
            Viewer viewer = AllChannels();
            viewer.GetDataFromBINFile(bin);
            Chart chart = AnalysisChart("m_DataAnalysisChartArea"), subset = AnalysisChart("DataSubsetChartArea");
            viewer.PlotDataAnalysisGraph(chart);
            string range = "";
            // A .bin plot keeps every sixth sample at 100 Hz, so points lie 60 ms apart. Point 51
            // is index 50, 50 × 60 = 3000 ms after the start, and point 150 is index 149, 149 × 60
            // = 8940 ms after it.
            Assert.Equal(eReturn.SUCCESS, viewer.GetStartAndEndDateFromGraph(chart, 51, 150, ref range));
            Assert.Equal("2024-02-03 10:00:03:000#2024-02-03 10:00:08:940", range);
            Assert.Equal(eReturn.SUCCESS, viewer.GetDataForSelectedPortion(chart, 51, 150));
            Assert.Equal(eReturn.SUCCESS, viewer.PlotDataSubsetGraph(subset));
            // Points 51 to 150 inclusive are 100 points.
            Assert.Equal(100, subset.Series["AccY"].Points.Count);
            string saved = BinMaker.TempFile(".csv");
            Assert.Equal(eReturn.SUCCESS, viewer.SaveDataSubset(subset, saved));
            Assert.NotEmpty(DataRows(saved));
        }

        [Fact]
        public void SavedSubsetAveragesEpochsWithALightChannelLeftOut()
        {
            string csv = BinMaker.TempFile(".csv"), saved = BinMaker.TempFile(".csv");
            new DataConverter().ConvertSingleBinToCsv(BinMaker.Write(12), csv);
            Viewer viewer = AllChannels();
            // Leaving the light channel out must not shift the averaged columns or the epoch
            // times.
            viewer.LightMeterChecked = false;
            viewer.GetDataFromCSVFile(csv, 101);
            Chart chart = AnalysisChart("m_DataAnalysisChartArea"), subset = AnalysisChart("DataSubsetChartArea");
            viewer.PlotDataAnalysisGraph(chart);
            // 12 pages × 300 = 3600 CSV rows, so this selection takes all of them.
            viewer.GetDataForSelectedPortion(chart, 1, 3600);
            viewer.PlotDataSubsetGraph(subset);
            Assert.Equal(eReturn.SUCCESS, viewer.SaveDataSubset(subset, saved));
            // 36 s of samples: the epochs closing at 0, 15 and 30 s.
            Assert.Equal(new[] { "10:00:00:000", "10:00:15:000", "10:00:30:000" }, DataRows(saved).Select(r => r.Split(',')[0].Split(' ')[1]).ToArray());
        }

        [Fact]
        public void CsvRangeToTheLastRowSavesWithTheChannelsChosen()
        {
            string csv = BinMaker.TempFile(".csv"), saved = BinMaker.TempFile(".csv");
            new DataConverter().ConvertSingleBinToCsv(BinMaker.Write(4), csv);
            Viewer viewer = AllChannels();
            viewer.AccXChecked = false;
            viewer.GetDataFromCSVFile(csv, 101);
            Chart chart = AnalysisChart("m_DataAnalysisChartArea");
            viewer.PlotDataAnalysisGraph(chart);
            // Four pages give 1200 rows, and 1001 to 1200 inclusive is 200 rows that end on the
            // last one.
            viewer.GetDataForSelectedPortion(chart, 1001, 1200);
            viewer.PlotDataSubsetGraph(AnalysisChart("DataSubsetChartArea"));
            Assert.Equal(eReturn.SUCCESS, viewer.SaveCSVDataSubsetInfo(csv, saved));
            Assert.Equal(200, DataRows(saved).Length);
            // With AccX left out, each saved row has seven fields.
            Assert.All(DataRows(saved), r => Assert.Equal(7, r.Split(',').Length));
        }

        [Fact]
        public void LongBinRangeKeepsEverySecondSampleAtItsTime()
        {
            // 300 pages × 300 = 90000 samples. Keeping every second sample leaves 45000 = 300 ×
            // 150 plotted points, each 2 × 10 = 20 ms apart, which the range of points 1 and 2
            // shows.
            string bin = BinMaker.Write(300);
            Viewer viewer = AllChannels();
            uint recovered;
            // 900 s at 100 Hz is more than the view holds, so every second sample is kept.
            Assert.Equal(eReturn.SUCCESS, viewer.PrepareDataSubsetInfo(bin, new System.DateTime(2024, 2, 3, 10, 0, 0), new System.DateTime(2024, 2, 3, 10, 15, 0), out recovered));
            Chart chart = AnalysisChart("m_DataAnalysisChartArea");
            Assert.Equal(eReturn.SUCCESS, viewer.PlotDataAnalysisGraph(chart));
            Assert.Equal(300 * 150, chart.Series["AccX"].Points.Count);
            string range = "";
            Assert.Equal(eReturn.SUCCESS, viewer.GetStartAndEndDateFromGraph(chart, 1, 2, ref range));
            Assert.Equal("2024-02-03 10:00:00:000#2024-02-03 10:00:00:020", range);
        }

        [Fact]
        public void BinFrequencyReadsTheSameInACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // This culture uses a comma as the decimal separator, so a culture-bound parse of the
            // pages' "100.0" would not read as 100.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Viewer viewer = AllChannels();
                Assert.Equal(eReturn.SUCCESS, viewer.GetDataFromBINFile(BinMaker.Write(2)));
                Chart chart = AnalysisChart("m_DataAnalysisChartArea");
                viewer.PlotDataAnalysisGraph(chart);
                string range = "";
                viewer.GetStartAndEndDateFromGraph(chart, 1, 2, ref range);
                // Six samples of 10 ms apart.
                Assert.Equal("2024-02-03 10:00:00:000#2024-02-03 10:00:00:060", range);
            }
            finally
            {
                // Restored so that later code on this thread parses with the original culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExportedRangeMatchesTheFile()
        {
            string bin = BinMaker.Write(6), full = BinMaker.TempFile(".csv"), export = BinMaker.TempFile(".csv");
            new DataConverter().ConvertSingleBinToCsv(bin, full);
            Viewer viewer = AllChannels();
            viewer.GetDataFromBINFile(bin);
            Chart chart = AnalysisChart("m_DataAnalysisChartArea");
            viewer.PlotDataAnalysisGraph(chart);
            // The plot of six pages holds 1800 / 6 = 300 points, and the selection takes points 51
            // to 250 of them.
            viewer.GetDataForSelectedPortion(chart, 51, 250);
            viewer.PlotDataSubsetGraph(AnalysisChart("DataSubsetChartArea"));
            uint recovered;
            Assert.Equal(eReturn.SUCCESS, viewer.ConvertBinToCSVinRange(bin, export, out recovered));
            string[] exported = DataRows(export), all = DataRows(full);
            Assert.NotEmpty(exported);
            // The same samples, to the last decimal the two writers may round differently.
            var samples = all.ToDictionary(r => r.Split(',')[0], r => r.Split(',').Skip(1).Take(3).Select(double.Parse).ToArray());
            foreach (string row in exported)
            {
                string[] fields = row.Split(',');
                for (int axis = 0; axis < 3; axis++)
                    Assert.InRange(double.Parse(fields[axis + 1]) - samples[fields[0]][axis], -0.00011, 0.00011);
            }
        }

        [Fact]
        public void EpochCsvAndFilesThatAreNoRecordingAreRefused()
        {
            string bin = BinMaker.Write(10), epochs = BinMaker.TempFile(".csv"), text = BinMaker.TempFile(".csv");
            uint recovered;
            new DataConverter().CompressBinToCSV(bin, epochs, 5, 0, out recovered);
            // 150 lines of plain text, enough to reach past the 100-line header offset.
            File.WriteAllText(text, string.Join("\n", Enumerable.Repeat("hello", 150)));
            // An epoch CSV is refused with its own code rather than read as raw samples.
            Assert.Equal(eReturn.CSV_FORMAT_NOT_SUPPORTED, AllChannels().GetDataFromCSVFile(epochs, 101));
            Assert.NotEqual(eReturn.SUCCESS, AllChannels().GetDataFromCSVFile(text, 101));
            // The same text is refused when opened as a .bin too.
            Assert.NotEqual(eReturn.SUCCESS, AllChannels().GetDataFromBINFile(text));
        }
    }
}
