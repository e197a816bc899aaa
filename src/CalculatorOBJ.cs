using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Numerics;
using System.Threading;

/// <summary>
/// An object that is used to store the last calculation results
/// into the isolated store/settings file so the user might have
/// them on re-launch of the application
/// </summary>
public class CalculatorObj
{
    /// <summary>
    /// These values are plain strings; nothing here parses or checks them.
    /// </summary>
    protected internal string storeDigits { get; set; }
    protected internal string storeTextBoxDigits { get; set; }
    protected internal string storeTimeElapsed { get; set; }

    const string settingsFile = "calculator.settings";
    const string tempFile = "Results/calculator.txt";
    const int guardDigits = 10;

    readonly List<Thread> threads = new List<Thread>();
    volatile Boolean stopRequested;

    /// <summary>
    /// Reads the last saved results back from the isolated store, when there are any.
    /// </summary>
    public CalculatorObj()
    {
        using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
        {
            if (!store.FileExists(settingsFile))
            {
                return;
            }
            using (StreamReader reader = new StreamReader(store.OpenFile(settingsFile, FileMode.Open)))
            {
                storeTextBoxDigits = reader.ReadLine();
                storeDigits = reader.ReadLine();
                storeTimeElapsed = reader.ReadLine();
            }
        }
    }

    /// <summary>
    /// Pi by the Gauss-Legendre (arithmetic-geometric mean) iteration in fixed point:
    /// "3." followed by exactly digits decimals, truncated; null once stopThreads is called.
    /// </summary>
    protected internal string calculatePi(int digits)
    {
        BigInteger one = BigInteger.Pow(10, digits + guardDigits);
        BigInteger a = one;
        BigInteger b = squareRoot(one * one / 2);
        BigInteger t = one / 4;
        BigInteger p = 1;

        while (BigInteger.Abs(a - b) > 1 && !stopRequested)
        {
            BigInteger nextA = (a + b) / 2;
            b = squareRoot(a * b);
            t -= p * (a - nextA) * (a - nextA) / one;
            p *= 2;
            a = nextA;
        }
        if (stopRequested)
        {
            return null;
        }

        string pi = ((a + b) * (a + b) / (4 * t)).ToString();
        return pi.Substring(0, 1) + "." + pi.Substring(1, digits);
    }

    /// <summary>
    /// Integer square root by Newton's method, from a power of two above the root; it
    /// stops early, with no meaningful result, once stopThreads is called.
    /// </summary>
    BigInteger squareRoot(BigInteger n)
    {
        BigInteger x = BigInteger.Pow(2, (int)(BigInteger.Log(n, 2) / 2) + 1);
        BigInteger y = (x + n / x) / 2;
        while (y < x && !stopRequested)
        {
            x = y;
            y = (x + n / x) / 2;
        }
        return x;
    }

    /// <summary>
    /// Runs work on a background thread that stopThreads can wait for.
    /// </summary>
    protected internal void startThread(ThreadStart work)
    {
        Thread thread = new Thread(work);
        thread.IsBackground = true;
        threads.Add(thread);
        thread.Start();
    }

    /// <summary>
    /// Makes running calculations return null and waits for every thread to end.
    /// </summary>
    protected internal void stopThreads()
    {
        stopRequested = true;
        foreach (Thread thread in threads)
        {
            thread.Join();
        }
        threads.Clear();
    }

    /// <summary>
    /// Lets calculations run again after stopThreads.
    /// </summary>
    protected internal void continueThreads()
    {
        stopRequested = false;
    }

    /// <summary>
    /// Writes the last results and lastOpen into the isolated store, for the next launch.
    /// </summary>
    protected internal void savePiDigitSizeAndLastOpen(Boolean lastOpen)
    {
        using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
        using (StreamWriter writer = new StreamWriter(store.OpenFile(settingsFile, FileMode.Create)))
        {
            writer.WriteLine(storeTextBoxDigits);
            writer.WriteLine(storeDigits);
            writer.WriteLine(storeTimeElapsed);
            writer.WriteLine(lastOpen);
        }
    }

    /// <summary>
    /// Deletes the calculator's temporary file.
    /// </summary>
    protected internal void deleteFiles()
    {
        if (File.Exists(tempFile))
        {
            File.Delete(tempFile);
        }
    }

}
