/*
 * Checks calculatePi output, stopping a running calculation, and saving and restoring results
 * across CalculatorObj instances.
 */
using System.Threading;
using Xunit;

public class CalculatorObjTests
{
    const string Pi100 = "3.1415926535897932384626433832795028841971693993751058209749445923078164062862089986280348253421170679";

    [Fact]
    public void CalculatePiGivesTruncatedDecimals()
    {
        CalculatorObj calculatorObj = new CalculatorObj();

        Assert.Equal(Pi100, calculatorObj.calculatePi(100));
        // One decimal gives "3.1", so the digits are cut off rather than rounded.
        Assert.Equal("3.1", calculatorObj.calculatePi(1));
    }

    [Fact]
    public void StopThreadsEndsARunningCalculationWithNull()
    {
        CalculatorObj calculatorObj = new CalculatorObj();
        string result = "not finished";
        // A large decimal count and a 200 ms pause make the calculation still be running when
        // stopThreads is called.
        calculatorObj.startThread(() => { result = calculatorObj.calculatePi(200000); });
        Thread.Sleep(200);

        calculatorObj.stopThreads();

        // The assertion right after stopThreads relies on the worker having already returned null.
        Assert.Null(result);
        // continueThreads comes before the next calculatePi, which then works normally again.
        calculatorObj.continueThreads();
        Assert.Equal("3.1", calculatorObj.calculatePi(1));
    }

    [Fact]
    public void SavedResultsAreBackInANewCalculatorObj()
    {
        CalculatorObj calculatorObj = new CalculatorObj();
        calculatorObj.storeTextBoxDigits = "5";
        calculatorObj.storeDigits = "3.14159";
        calculatorObj.storeTimeElapsed = "2 ms";

        calculatorObj.savePiDigitSizeAndLastOpen(false);
        // A fresh instance gets back the values saved by savePiDigitSizeAndLastOpen.
        CalculatorObj relaunched = new CalculatorObj();

        Assert.Equal("5", relaunched.storeTextBoxDigits);
        Assert.Equal("3.14159", relaunched.storeDigits);
        Assert.Equal("2 ms", relaunched.storeTimeElapsed);
    }
}
