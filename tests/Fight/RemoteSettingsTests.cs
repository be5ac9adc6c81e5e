/*
 * Writes a settings JSON to a temporary file, loads it through RemoteSettings.Load and checks that
 * every key reached its field on CC_Interface.Current. Several keys map to differently named
 * fields, such as timeShopBean to timeShopBeans and levelmoredame to levelAddMoreDame, so the test
 * pins that mapping.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Fight
{
    // New remote settings retune CC_Interface.
    public class RemoteSettingsTests : GameTest
    {
        [Fact]
        public void NewValues_ReplaceTheTuning()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "{\"timeToWatchSpin\": 120, \"timeToWatchFree\": 90, \"timeShopCoin\": 45, \"timeShopBean\": 50,"
                + " \"timePlay\": 30, \"multimoredame\": 2.5, \"levelmoredame\": 20, \"multiMoreHealth\": 3, \"openbroken\": 0}");
            RemoteSettings.Load(file);
            // The file is deleted straight after Load, so every checked value must already have
            // been read into CC_Interface during that call.
            File.Delete(file);

            CC_Interface cc = CC_Interface.Current;
            Assert.Equal(120f, cc.timeToWatchSpin);
            Assert.Equal(90f, cc.timeToWatchFree);
            Assert.Equal(45f, cc.timeShopCoin);
            Assert.Equal(50f, cc.timeShopBeans);
            Assert.Equal(30f, cc.timePlay);
            Assert.Equal(2.5f, cc.multiMoreDame);
            Assert.Equal(20f, cc.levelAddMoreDame);
            Assert.Equal(3f, cc.multiMoreHealth);
            Assert.Equal(0f, cc.openBroken);
        }
    }
}
