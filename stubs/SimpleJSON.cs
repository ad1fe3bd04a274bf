// Stand-in for the SimpleJSON library: only the type the game declares a field of.
namespace SimpleJSON
{
    public class JSONClass
    {
    }
}
