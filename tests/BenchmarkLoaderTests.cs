/*
 * BenchmarkLoader uses relative Results paths. Each test therefore runs with a fresh random temp
 * folder as the current directory, and Dispose restores the previous directory and deletes the
 * folder with its contents.
 */
using System;
using System.IO;
using Xunit;

public class BenchmarkLoaderTests : IDisposable
{
    readonly string previousFolder = Directory.GetCurrentDirectory();
    readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public BenchmarkLoaderTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "Results"));
        Directory.SetCurrentDirectory(folder);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(previousFolder);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ProcessFileIsAppendedToTheLogThenDeleted()
    {
        File.WriteAllText("Results/benchmark.log", "old run\n");
        File.WriteAllText("Results/process.txt", "new run 1\nnew run 2\n");

        BenchmarkLoader.processTempFiles();
        BenchmarkLoader.cleanUpTempFiles();

        // The process text is added after the old history, not in place of it.
        Assert.Equal("old run\nnew run 1\nnew run 2\n", File.ReadAllText("Results/benchmark.log"));
        Assert.False(File.Exists("Results/process.txt"));
    }

    [Fact]
    public void WithNoProcessFileNothingChanges()
    {
        File.WriteAllText("Results/benchmark.log", "old run\n");

        BenchmarkLoader.processTempFiles();
        BenchmarkLoader.cleanUpTempFiles();

        Assert.Equal("old run\n", File.ReadAllText("Results/benchmark.log"));
        // Only benchmark.log remains; no process.txt was created.
        Assert.Single(Directory.GetFiles("Results"));
    }
}
