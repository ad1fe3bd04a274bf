/// <summary>
/// Settings of the app as a whole; none are read yet.
/// </summary>
public class AppConfig
{
}
