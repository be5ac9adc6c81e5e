/*
 * Holds the skill button references and handles the beans button. On start, when indexScreen is 6,
 * it raises the bar image by 13 units and asks the tutorial form to reposition its transform
 * button. EnableBtnOnstart refreshes the image of each listed button except the melee one.
 * OnClickUseBeans refills mana and health to their maxima and broadcasts changemana and
 * changehealth. It pays with a bean if any remain, otherwise with 500 gold, and otherwise opens
 * the shop.
 */
using Core.Model;
using Core.Util;
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : cfxNotificationIntegratedReceiver
{
    public ButtonMultiSkill btn_SkillMulti;

    public ButtonAtkMelee btn_AtkMelee;

    public ButtonSingleSkill btn_SingleSkill;

    public ButtonSpecialSkill1 btn_SpecialSkill_1;

    public ButtonSpecialSkill2 btn_SpecialSkill_2;

    public ButtonSkillFinal btn_SpecialFinal;

    public ButtonTransform btn_Transform;

    public GameView gameView;
    public GameManager gameManager;

    public Animator animDecGold;

    public Image imgBar;

    private void Start()
    {
        if (SetAspectRatio.current.indexScreen == 6)
        {
            var _pos = imgBar.GetComponent<RectTransform>().anchoredPosition;
            imgBar.GetComponent<RectTransform>().anchoredPosition = new Vector3(_pos.x, _pos.y + 13f,0f);
            GameManager.instance.formTuts.SetPositionBtnTransform();
        }
    }

    public void EnableBtnOnstart()
    {
        btn_SkillMulti.ChangeImgButton();
        btn_SingleSkill.ChangeImgButton();
        btn_SpecialSkill_1.ChangeImgButton();
        btn_SpecialSkill_2.ChangeImgButton();
        btn_SpecialFinal.ChangeImgButton();
        btn_Transform.ChangeImgButton();
    }

    public void OnClickUseBeans()
    {
        // Clicks before the match starts or after it ends do nothing.
        if (!gameManager.isEndGame && gameManager.isStartGaming)
        {
            if (gameManager.CountBeans > 0)
            {
                gameManager.CountBeans--;
                // The CountBeans setter already saves to PlayerPrefs and updates the label, so
                // this only mirrors the count into ConfigManager.
                ConfigManager.instance.Beans = gameManager.CountBeans;

                GameManager.instance.soundUI.PlayListSoundUi(4);
                CC_Interface.Current.UseBeans();
                gameView.Mana = gameView.MaxManaPL;
                gameView.Health = gameView.MaxHealth;

                sendNotification("changemana");
                sendNotification("changehealth");
            }
            else if (gameManager.CountBeans == 0)
            {
                // With no beans left, 500 gold buys the same refill; for example, 620 gold leaves
                // 120.
                if (ConfigManager.instance.Gold >= 500)
                {
                    ConfigManager.instance.Gold -= 500;
                    CC_Interface.Current.SpendVirtualCurrency("UseBeans_500Coins");
                    gameManager.UpdateGold();

                    GameManager.instance.soundUI.PlayListSoundUi(4);
                    gameView.Mana = gameView.MaxManaPL;
                    gameView.Health = gameView.MaxHealth;

                    sendNotification("changemana");
                    sendNotification("changehealth");
                    animDecGold.gameObject.SetActive(true);
                    animDecGold.Play("DecGoldAni");
                }
                else
                {
                    // When gold is short, setting isChangeMap pauses mana regeneration in
                    // GameManager.Update. The player's capsule collider is disabled and the shop
                    // opens on tab index 2.
                    gameManager.gameView.isChangeMap = true;
                    if (gameManager.gameView.thePlayer.transform.GetChild(0).gameObject != null)
                    {
                        gameManager.gameView.playerView.capsulecoll.enabled = false;
                    }

                    gameManager.formShops.indexOpenTab = 2;
                    gameManager.formShops.Open();
                }
            }
        }
    }
}
