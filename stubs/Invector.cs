// Stand-in for the Invector third-person controller asset, which is not here: only the call the
// game makes. Recovering brings the player object back (active again); no health or animation.
using UnityEngine;

namespace Invector
{
    public class vGameController : MonoBehaviour
    {
        public void RecoverPlayer(GameObject player)
        {
            player.SetActive(true);
        }
    }
}
