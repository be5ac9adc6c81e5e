// Stand-in for I2 Mini Games' MiniGame_Controller (not the real plug-in): a paid wheel round that lands on a random slot at once.
using UnityEngine;
using UnityEngine.Events;

namespace I2.MiniGames
{
    public class MiniGame_Controller : MonoBehaviour
    {
        // The scene wires these to FormLuckyWheel.IsPlaying(true), Reward(slot), IsPlaying(false).
        public UnityEvent onRoundStart = new UnityEvent();
        public UnityEvent<int> onReward = new UnityEvent<int>();
        public UnityEvent onRoundEnd = new UnityEvent();

        // The round is paid for: pick one of the wheel's eight slots, pay it, end the round.
        public void ValidateRound()
        {
            int slot = Random.Range(0, 8);
            onRoundStart.Invoke();
            onReward.Invoke(slot);
            onRoundEnd.Invoke();
        }
    }
}
