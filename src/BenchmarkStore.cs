/// <summary>
/// One run of a benchmark: its iteration, the number of decimals it calculated and
/// its time elapsed in milliseconds.
/// </summary>
public class BenchmarkStore
{
    /// <summary>
    /// Protected internal limits access to this assembly and to derived types.
    /// </summary>
    protected internal string storeIteration { get; set; }
    protected internal string storeDecimals { get; set; }
    protected internal string storeTimeElapsed { get; set; }

}
