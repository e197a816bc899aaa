/// <summary>
/// Fixed values shared by the program's classes.
/// </summary>
public static class Constants
{
    /// <summary>
    /// The password Encrypt_Decrypt derives its key from; it is also the key's salt, so it
    /// keeps at least 8 ASCII characters.
    /// </summary>
    public const string password = "AGMPiCalculator";
}
