/// <summary>
/// Shared constants.
/// </summary>
public static class UIConstant
{
    // PlayerPrefs keys and the messages the forms show.
    public static class GlobalData
    {
        /// <summary>
        /// Fixed strings shared by the game. Each key constant's text matches its field name, and
        /// the messages use a newline escape to split into two lines on screen.
        /// </summary>
        public const string levelCurrent = "levelCurrent";
        public const string levelPre = "levelPre";
        public const string chapterCurrent = "chapterCurrent";
        /// <summary>
        /// The tests seed this key to set a player's starting gold.
        /// </summary>
        public const string key_gold = "key_gold";
        public const string key_gem = "key_gem";
        public const string key_VipCurrent = "key_VipCurrent";
        public const string idChar = "idChar";

        public const string rewardLikePage = "Thank you!\n You have received 200 coins";
        public const string notEnoughCoin = "Not enough coins!\n Get more coins?";
        public const string comingSoon = "COMING SOON !!!";
        public const string NotifiKillVegetaFirst = "Clear level 7 to unlock Vegeta first!";
    }
}
