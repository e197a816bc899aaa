/* object container used to receive publicly served data on the pi
 * calculator results */
public class DataParser
{
    public DataParser(string data)
    {
    }


    /// <summary>
    /// Blanking data gathering constructor
    /// Not suitable for read-back of HTMLData
    /// </summary>
    public DataParser()
    {

    }

    /// <summary>
    /// This stays null until it is assigned; no constructor sets it.
    /// </summary>
    public string HTMLData { get; set; }
}
