// Stand-in for I2 Mini Games' MiniGame_Reward (not the real plug-in): a prize slot; the game only names the type.
using UnityEngine;

namespace I2.MiniGames
{
    public class MiniGame_Reward : MonoBehaviour
    {
    }
}
