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
            return File.ReadLines(csv).Skip(100).Where(l => l != "").ToArray();
        }

        [Fact]
        public void BinConvertsToCsvWithHeaderAndEverySample()
        {
            string csv = BinMaker.TempFile(".csv");
            Assert.Equal(eReturn.SUCCESS, new DataConverter().ConvertSingleBinToCsv(BinMaker.Write(5), csv));
            Assert.Equal("Application name & version," + VersionInfo.ApplicationTitleVersion, File.ReadLines(csv).ElementAt(5));
            Assert.Equal(5 * 300, DataRows(csv).Length);
        }

        [Fact]
        public void TwoBinsCombineIntoOneCsv()
        {
            string csv = BinMaker.TempFile(".csv");
            var bins = new List<string> { BinMaker.Write(3, "111111"), BinMaker.Write(2, "222222") };
            Assert.Equal(eReturn.SUCCESS, new DataConverter().ConvertMultipleBinToCsv(bins, csv));
            Assert.Equal(5 * 300, DataRows(csv).Length);
        }

        [Fact]
        public void CorruptedBinsAreReported()
        {
            string broken = BinMaker.TempFile(".bin");
            File.WriteAllText(broken, "Device Identity\r\nMemory Status\r\nNumber of Pages:x\r\n");
            var converter = new DataConverter();
            Assert.Equal(eReturn.CORRUPTED_BIN_FILE, converter.ConvertMultipleBinToCsv(new List<string> { BinMaker.Write(2), broken }, BinMaker.TempFile(".csv")));
            Assert.Equal(eReturn.ALL_FILES_CORRUPTED, converter.ConvertMultipleBinToCsv(new List<string> { broken, broken + ".missing" }, BinMaker.TempFile(".csv")));
            Assert.Equal(eReturn.CORRUPTED_BIN_FILE, converter.ConvertSingleBinToCsv(BinMaker.Write(2, extraPageLine: "not hex"), BinMaker.TempFile(".csv")));
        }

        [Fact]
        public void AnExistingOutputIsReplaced()
        {
            string csv = BinMaker.TempFile(".csv");
            File.WriteAllText(csv, new string('x', 100000));
            Assert.Equal(eReturn.SUCCESS, new DataConverter().ConvertSingleBinToCsv(BinMaker.Write(1), csv));
            Assert.Equal(300, DataRows(csv).Length);
        }

        [Fact]
        public void BinAndRawCsvConvertToEpochsOfThePeriod()
        {
            string bin = BinMaker.Write(10), raw = BinMaker.TempFile(".csv");
            new DataConverter().ConvertSingleBinToCsv(bin, raw);
            uint recovered;
            string epochs5 = BinMaker.TempFile(".csv"), epochs10 = BinMaker.TempFile(".csv"), compensated = BinMaker.TempFile(".csv"), fromCsv = BinMaker.TempFile(".csv");
            var converter = new DataConverter();
            Assert.Equal(eReturn.SUCCESS, converter.CompressBinToCSV(bin, epochs5, 5, 0, out recovered));
            Assert.Equal(0u, recovered);
            Assert.Equal(eReturn.SUCCESS, converter.CompressBinToCSV(bin, epochs10, 10, 0, out recovered));
            Assert.Equal(eReturn.SUCCESS, converter.CompressBinToCSV(bin, compensated, 10, -0.0035f, out recovered));
            Assert.Equal(eReturn.SUCCESS, new EpochConverter().SampleCSVFile(raw, fromCsv, 10));
            // Ten pages of three seconds: five 5 s epochs and two 10 s epochs are closed; the last stays open.
            Assert.Equal(5, DataRows(epochs5).Length);
            Assert.Equal(2, DataRows(epochs10).Length);
            Assert.NotEqual(DataRows(epochs10)[0].Split(',')[3], DataRows(compensated)[0].Split(',')[3]);
            Assert.Equal(DataRows(epochs10).Length, DataRows(fromCsv).Length);
        }

        [Fact]
        public void RawCsvThatIsNotARecordingIsRefused()
        {
            string text = BinMaker.TempFile(".csv");
            File.WriteAllText(text, "a,b\r\n1,2\r\n");
            Assert.NotEqual(eReturn.SUCCESS, new EpochConverter().SampleCSVFile(text, BinMaker.TempFile(".csv"), 10));
        }

        static Chart AnalysisChart(string area)
        {
            var chart = new Chart();
            chart.ChartAreas.Add(area);
            return chart;
        }

        static Viewer AllChannels()
        {
            return new Viewer { AccXChecked = true, AccYChecked = true, AccZChecked = true, LightMeterChecked = true, ButtonStatusChecked = true, TempChecked = true };
        }

        [Fact]
        public void BinAndCsvOpenAndPlot()
        {
            string bin = BinMaker.Write(4), csv = BinMaker.TempFile(".csv"), written = BinMaker.TempFile(".bin");
            new DataConverter().ConvertSingleBinToCsv(bin, csv);
            // As the library writes a .bin, which is how streamed data is filed.
            using (var device = VelmeFen.GeneaLibrary.GeneaDeviceManager.CreateFileDevice(bin, new VelmeFen.DotNetLibrary.ErrorLog()))
            using (var filer = new VelmeFen.GeneaLibrary.GeneaDeviceFiler(device, written))
            {
                filer.CreateFile();
                filer.WriteStoredData();
            }
            foreach (string file in new[] { bin, written, csv })
            {
                bool isBin = file != csv;
                Viewer viewer = AllChannels();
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
            Assert.Equal(eReturn.SUCCESS, viewer.GetStartAndEndDateFromGraph(chart, 51, 150, ref range));
            Assert.Equal("2024-02-03 10:00:03:000#2024-02-03 10:00:08:940", range);
            Assert.Equal(eReturn.SUCCESS, viewer.GetDataForSelectedPortion(chart, 51, 150));
            Assert.Equal(eReturn.SUCCESS, viewer.PlotDataSubsetGraph(subset));
            Assert.Equal(100, subset.Series["AccY"].Points.Count);
            string saved = BinMaker.TempFile(".csv");
            Assert.Equal(eReturn.SUCCESS, viewer.SaveDataSubset(subset, saved));
            Assert.NotEmpty(DataRows(saved));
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
            File.WriteAllText(text, string.Join("\n", Enumerable.Repeat("hello", 150)));
            Assert.Equal(eReturn.CSV_FORMAT_NOT_SUPPORTED, AllChannels().GetDataFromCSVFile(epochs, 101));
            Assert.NotEqual(eReturn.SUCCESS, AllChannels().GetDataFromCSVFile(text, 101));
            Assert.NotEqual(eReturn.SUCCESS, AllChannels().GetDataFromBINFile(text));
        }
    }
}
