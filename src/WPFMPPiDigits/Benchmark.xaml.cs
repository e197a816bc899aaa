/*
 * Runs the benchmark and exports its results. The constructor reads the processor name and clock
 * from the registry into MainWindow statics. A run times calculatePi on a worker thread, appending
 * one line per iteration to Results/process.txt and to the list. Each BenchmarkStore and the
 * closing totals reach MainWindow.bsComplete and MainWindow.benchmarkObj through BeginInvoke.
 * Export reads only those completed values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace WPFMPPiDigits
{
    /// <summary>
    /// Interaction logic for Benchmark.xaml
    /// </summary>
    public partial class Benchmark : Page
    {
        /// <summary>
        /// Created at load and on every Export, so it starts no run: it reads the processor
        /// and marks loading as complete.
        /// </summary>
        public Benchmark()
        {
            InitializeComponent();

            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
            if (key != null)
            {
                MainWindow.processorName = (string)key.GetValue("ProcessorNameString");
                // The registry gives megahertz, so 3600 becomes "3.60 GHz"; a missing value falls
                // back to 0 and gives "0.00 GHz".
                MainWindow.ghz = (Convert.ToDouble(key.GetValue("~MHz", 0)) / 1000).ToString("0.00") + " GHz";
            }

            MainWindow.loadingPageCompleted = true;
        }

        /// <summary>
        /// Times calculatePi for i × increments decimals, i from 1 to iterations, on a worker
        /// thread; the page and the lists are updated through BeginInvoke.
        /// </summary>
        private void button_run_Click(object sender, RoutedEventArgs w)
        {
            // Both fields must parse and be at least 1; "0" or "abc" only sets the status text and
            // leaves the last run untouched.
            int iterations, increments;
            if (!int.TryParse(TextBox_iterations.Text, out iterations) || iterations < 1
                || !int.TryParse(TextBox_increments.Text, out increments) || increments < 1)
            {
                ((MainWindow)Application.Current.MainWindow).TextBlock_status.Text = "Enter whole numbers of iterations and increments, 1 or more.";
                return;
            }

            MainWindow.testCompleted = false;
            MainWindow.benchmarkObj.storeIterationsOf = TextBox_iterations.Text;
            MainWindow.benchmarkObj.storeIncrements = TextBox_increments.Text;
            // The new list is published to benchmarkStores at once, but bsComplete keeps the
            // previous finished run until this one ends, so Export never sees a partial run.
            List<BenchmarkStore> stores = new List<BenchmarkStore>();
            MainWindow.benchmarkStores = stores;
            ListBox_runs.Items.Clear();

            MainWindow.calculatorObj.startThread(() =>
            {
                // AppendAllText needs the Results folder to exist.
                Directory.CreateDirectory("Results");
                long totalMilliseconds = 0;
                for (int i = 1; i <= iterations; i++)
                {
                    Stopwatch stopwatch = Stopwatch.StartNew();
                    // Decimals grow linearly, so 3 iterations with increments 1000 calculate 1000,
                    // 2000 and 3000 decimals. A null result ends the run early, which skips the
                    // final callback: testCompleted stays false and bsComplete keeps the previous
                    // run, while lines already written stay in process.txt.
                    if (MainWindow.calculatorObj.calculatePi(i * increments) == null)
                    {
                        return;
                    }
                    // Only the calculation is timed; the file write and UI update are outside it.
                    long milliseconds = stopwatch.ElapsedMilliseconds;
                    totalMilliseconds += milliseconds;

                    BenchmarkStore store = new BenchmarkStore();
                    store.storeIteration = i.ToString();
                    store.storeDecimals = (i * increments).ToString();
                    store.storeTimeElapsed = milliseconds.ToString();

                    // For example, "Iteration 2: 2000 decimals in 35 ms".
                    string line = "Iteration " + store.storeIteration + ": " + store.storeDecimals + " decimals in " + store.storeTimeElapsed + " ms";
                    File.AppendAllText("Results/process.txt", line + Environment.NewLine);
                    // The stores list and the ListBox are changed only on the UI thread. Each
                    // iteration's store and line are fresh locals, so each queued callback adds
                    // its own entry.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        stores.Add(store);
                        ListBox_runs.Items.Add(line);
                    }));
                }
                // Queued after every iteration's callback at the same priority, so it runs after
                // them and stores is complete when it becomes bsComplete.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    MainWindow.benchmarkObj.storeTimeElapsed = totalMilliseconds.ToString();
                    MainWindow.bsComplete = stores;
                    MainWindow.testCompleted = true;
                }));
            });
        }

        /// <summary>
        /// Writes the last completed benchmark as JSON to a file the user picks.
        /// </summary>
        public void exportBenchmarkLog()
        {
            // Uses bsComplete rather than benchmarkStores, so a run still in progress cannot be
            // exported half-done.
            List<BenchmarkStore> stores = MainWindow.bsComplete;
            if (stores == null || stores.Count == 0)
            {
                ((MainWindow)Application.Current.MainWindow).TextBlock_status.Text = "Run a benchmark before exporting its log.";
                return;
            }

            SaveDialog saveDialog = new SaveDialog("benchmark", ".json", "Text files (*.txt)|*.txt|JSON files (*.json)|*.json");
            if (saveDialog.fileName == null)
            {
                return;
            }

            // The total was set in the same callback as bsComplete, so it belongs to the same run.
            double totalMilliseconds = double.Parse(MainWindow.benchmarkObj.storeTimeElapsed);
            DataStore dataStore = new DataStore();
            dataStore.cpuName = MainWindow.processorName;
            dataStore.clockTime = MainWindow.ghz;
            dataStore.totalTime = MainWindow.benchmarkObj.storeTimeElapsed;
            dataStore.totalTimeSeconds = (totalMilliseconds / 1000).ToString();
            // The average is per iteration: 6000 ms over 3 runs gives "2000".
            dataStore.avgPI = (totalMilliseconds / stores.Count).ToString();
            // Each run becomes a "decimals,ms" pair joined by semicolons, for example
            // "1000,12;2000,35;3000,80".
            dataStore.plotData = string.Join(";", stores.Select(s => s.storeDecimals + "," + s.storeTimeElapsed));

            File.WriteAllText(saveDialog.fileName, JsonConvert.SerializeObject(dataStore));
        }
    }
}
