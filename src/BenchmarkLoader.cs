using System;
using System.IO;

/// <summary>
/// Keeps the benchmark runs: the temporary Results/process.txt is appended to the
/// Results/benchmark.log history, then deleted.
/// </summary>
public static class BenchmarkLoader
{
    const string processFile = "Results/process.txt";
    const string logFile = "Results/benchmark.log";

    public static Boolean NoUnloadDisable { get; set; }

    public static void processTempFiles()
    {
        if (File.Exists(processFile))
        {
            File.AppendAllText(logFile, File.ReadAllText(processFile));
        }
    }

    public static void cleanUpTempFiles()
    {
        if (File.Exists(processFile))
        {
            File.Delete(processFile);
        }
    }
}
