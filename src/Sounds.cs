/// <summary>
/// Created by MainWindow at start; it holds nothing yet.
/// </summary>
public class Sounds
{
}
