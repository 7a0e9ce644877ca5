// Stand-in for the outside ZenFulcrum track library, which no registry serves: the members
// CartFreezer and ReverseForce use, and no more.
using System.Linq;
using UnityEngine;

namespace ZenFulcrum.Track
{
    /// <summary>A piece of track.</summary>
    public class Track : MonoBehaviour
    {
    }

    /// <summary>A cart on the track.</summary>
    public class TrackCart : MonoBehaviour
    {
        /// <summary>The active Track piece the cart is nearest to, or null with none.</summary>
        public Track CurrentTrack => Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Track>()).Where(t => t != null)
            .OrderBy(t => Vector3.Distance(t.transform.position, transform.position)).FirstOrDefault();
    }
}
