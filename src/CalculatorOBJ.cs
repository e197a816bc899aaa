using System.IO.IsolatedStorage;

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

}
