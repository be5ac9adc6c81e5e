/// <summary>
/// Capsule screen: LootBoxPlugin draws a reward index and hands it here to be paid.
/// </summary>
public class FormCapsules : FormBase
{
    public bool isPlaying;
    // What each reward index pays.
    public int[] lstGold;
    public int[] lstGems;
    public int[] lstBeans;

    public void OnrewardCallBack(int idReward)
    {
        ConfigManager config = ConfigManager.instance;
        config.Gold += lstGold[idReward];
        config.Gem += lstGems[idReward];
        config.Beans += lstBeans[idReward];
    }
}
