/*
 * Waits up to 20 s for the first coin and checks that it starts near x 11 to 12, passes x 0 within
 * half a second and is gone two seconds in. The next coin must then appear 40 s after the first.
 */
using UnityEngine;
using Xunit;

namespace Fight
{
    // RandomInsCoin sends a coin across the screen 20 s into the fight, then every 40 s.
    public class CoinDropTests : FightTest
    {
        static GameObject Coin => GameObject.Find("Coin(Clone)");

        [Fact]
        public void ACoinCrossesTheScreenEvery40Seconds()
        {
            FightAt(1);
            Assert.True(WaitUntil(() => Coin != null, 20f));
            float first = Time.time;
            GameObject coin = Coin;
            Assert.InRange(coin.transform.position.x, 11f, 12f);

            Wait(0.5f);
            Assert.True(coin.transform.position.x < 0f);
            Wait(1.5f);
            Assert.True(coin == null);

            Assert.True(WaitUntil(() => Coin != null, 40f));
            Assert.Equal(first + 40f, Time.time, 0);
        }
    }
}
