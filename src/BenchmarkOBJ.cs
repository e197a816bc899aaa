/// <summary>
/// An object that is used to record the results of benchmarking, to enable
/// plotting, or storing results in the preference for later bench marking data.
/// </summary>
public class BenchmarkObj
{
    /// <summary>
    /// Protected internal limits access to this assembly and to derived types.
    /// </summary>
    protected internal string storeIterationsOf { get; set; }
    protected internal string storeIncrements { get; set; }
    protected internal string storeTimeElapsed { get; set; }

}
