/* object data container to use for JSON serialization */
public class DataStore
{
    /// <summary>
    /// Public getters and setters let reflection-based JSON serializers read and fill every field.
    /// </summary>
    public string cpuName { get; set; }
    public string clockTime { get; set; }
    public string totalTime { get; set; }
    public string totalTimeSeconds { get; set; }
    public string avgPI { get; set; }
    public string plotData { get; set; }
}
