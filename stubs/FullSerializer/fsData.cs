// Stand-in for the outside FullSerializer library's fsData, which no registry serves: the game names
// the type in fsISerializationCallbacks and calls no member of it.
namespace FullSerializer
{
    public class fsData
    {
    }
}
