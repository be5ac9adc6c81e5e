/*
 * Top tab bar that shows coins, gems and beans and moves the player between menu forms through
 * UIManager. idTab names the form this bar belongs to, and tab_Prev names the form that Back
 * returns to. OnClickBack closes the current form and reopens the earlier one, setting the
 * target's currentTabIndex to its own index and _selectedTabIndex to a value matching the form
 * being left. OpenShop and OpenFreeCoin close whatever menu forms are open before opening the coin
 * shop or free coins. With no uimanager assigned, the Back and Free buttons are hidden and
 * OpenShop goes through GameManager.instance.formShops.
 */
using UnityEngine;
using Core.Model;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class FormTab : FormBase
{
    public GEAnim geAnim;

    public ConfigManager configManager;
    public Text txt_coins, txt_beans, txt_Gems;
    /// <summary>
    /// Going by the case labels: 1 is home, 2 coin shop, 3 character shop, 4 free coins, 5 story
    /// map, and 6 to 9 are vip, daily reward, achievement and lucky wheel. tab_Prev uses the same
    /// numbers.
    /// </summary>
    public int idTab, tab_Prev;
    public Button btnFree , btnBack;
    public Sprite spr_Back;


    public UIManager uimanager;
    /// <summary>
    /// Refreshes the currency texts before the base open. On screen layout 6 the Back button gets
    /// spr_Back and is moved to x = 155, keeping its y.
    /// </summary>
    public override void Open()
    {

        GetInfor();
        if (uimanager == null)
        {
            btnBack.gameObject.SetActive(false);
            btnFree.gameObject.SetActive(false);
        }
        else if (SetAspectRatio.current.indexScreen == 6)
        {
            btnBack.GetComponent<Image>().overrideSprite = spr_Back;
            RectTransform rec = btnBack.GetComponent<RectTransform>();
            rec.anchoredPosition = new Vector2(155, rec.anchoredPosition.y);
        }
        base.Open();
    }

    public void GetInfor()
    {
        GetCoins(txt_coins);
        GetGems(txt_Gems);
        GetBeans(txt_beans);

    }
    /// <summary>
    /// Does nothing without uimanager. Otherwise it either steps back to the form named by tab_Prev
    /// or, when this bar belongs to home (idTab 1), goes toward the main menu.
    /// </summary>
    public void OnClickBack()
    {
        if (uimanager != null)
        {
            if (idTab != 1)
            {
                uimanager.PlaySoundClick();
                switch (tab_Prev)
                {
                    // Closes only the first open overlay, checked in this order: achievement,
                    // daily reward, then lucky wheel when it is not spinning. Only when none of
                    // these is closed does it leave home for the main menu.
                    case 0://menu
                        ConfigManager.instance.SetMapMenu(3);
                        if (uimanager.formAchievement.isOpened)
                        {
                            uimanager.formAchievement.Close();
                        }
                        else if (uimanager.formDailyReward.isOpened)
                        {
                            uimanager.formDailyReward.Close();
                        }
                        else if (uimanager.formluckyWheel.isOpened && !uimanager.formluckyWheel.isPlaying)
                        {
                            uimanager.formluckyWheel.Close();
                        }


                        else
                        {
                            // The bar stops taking raycasts and img_HideTabs is shown before home
                            // closes and the menu opens.
                            uimanager.formTab.cgForm.blocksRaycasts = false;
                            uimanager.img_HideTabs.gameObject.SetActive(true);
                            uimanager.formHome.Close();
                            uimanager.formMenu.Open();
                            Close();
                        }

                        break;
                    // Closes the form for idTab and records its tab on home. Only the coin shop,
                    // character shop and free coins cases also call SetMapMenu(0).
                    case 1://mapmnu

                        switch (idTab)
                        {
                            case 2://shopcoins
                                uimanager.formHome._selectedTabIndex = 2;
                                uimanager.formcoins.Close();
                                ConfigManager.instance.SetMapMenu(0);

                                break;
                            case 3://shop char
                                uimanager.formHome._selectedTabIndex = 3;
                                uimanager.formShop.Close();
                                ConfigManager.instance.SetMapMenu(0);

                                break;
                            case 4://freecoins
                                uimanager.formHome._selectedTabIndex = 4;
                                uimanager.formFreeCoins.Close();
                                ConfigManager.instance.SetMapMenu(0);

                                break;
                            case 5://map
                                uimanager.formHome._selectedTabIndex = 5;
                                uimanager.formStoryPlay.Close();
                                break;

                            case 6://vip
                                uimanager.formHome._selectedTabIndex = 0;
                                uimanager.formVip.Close();
                                break;
                            case 7://daily
                                uimanager.formHome._selectedTabIndex = 0;
                                uimanager.formDailyReward.Close();
                                break;
                            case 8://achievement
                                uimanager.formHome._selectedTabIndex = 0;
                                uimanager.formAchievement.Close();
                                break;
                            case 9://lucky wheel
                                uimanager.formHome._selectedTabIndex = 0;
                                uimanager.formluckyWheel.Close();
                                break;
                        }
                        // Home is reopened at tab 1 whichever form was closed, and this bar is
                        // reopened if it is no longer open.
                        uimanager.formHome.currentTabIndex = 1;
                        uimanager.formHome.Open();

                        if (!isOpened)
                        {

                            Open();


                        }
                        break;
                    // Returning to the coin shop: leaving free coins records 1, leaving the
                    // character shop records 3, and any other idTab leaves _selectedTabIndex as it
                    // was.
                    case 2://shopcoins

                        if (idTab == 4)
                        {
                            uimanager.formcoins._selectedTabIndex = 1;
                            uimanager.formFreeCoins.Close();
                        }
                        else if (idTab == 3)
                        {
                            uimanager.formcoins._selectedTabIndex = 3;
                            uimanager.formShop.Close();
                        }
                        uimanager.formcoins.currentTabIndex = 2;
                        uimanager.formcoins.Open();
                        break;

                    // The two checks are separate ifs, but both record tab 1 on the character shop
                    // before it reopens at index 3.
                    case 3://shopchar
                        if (idTab == 2)
                        {

                            uimanager.formShop._selectedTabIndex = 1;
                            uimanager.formcoins.Close();

                        }
                        if (idTab == 4)
                        {
                            uimanager.formShop._selectedTabIndex = 1;
                            uimanager.formFreeCoins.Close();
                        }
                        uimanager.formShop.currentTabIndex = 3;
                        uimanager.formShop.Open();
                        break;

                    // Only leaving the lucky wheel (idTab 9) closes a form here. Free coins
                    // reopens at index 4 in every case.
                    case 4://freecoins
                        if (idTab == 9)
                        {
                            uimanager.formFreeCoins._selectedTabIndex = 1;
                            uimanager.formluckyWheel.Close();
                        }

                        uimanager.formFreeCoins.currentTabIndex = 4;
                        uimanager.formFreeCoins.Open();
                        break;

                }
            }
            else//menu
            {
                uimanager.PlaySoundClick();
                ConfigManager.instance.SetMapMenu(3);

                if (uimanager.formAchievement.isOpened)
                {
                    uimanager.formAchievement.Close();
                }
                else if (uimanager.formDailyReward.isOpened)
                {
                    uimanager.formDailyReward.Close();
                }
                else if (uimanager.formluckyWheel.isOpened && !uimanager.formluckyWheel.isPlaying )
                {
                    uimanager.formluckyWheel.Close();
                }

                else if (uimanager.formVip.isOpened)
                {
                    uimanager.formVip.Close();
                }
                else
                {
                    uimanager.formHome.Close();
                    uimanager.formMenu.Open();
                    Close();
                }

            }
        }
    }
    /// <summary>
    /// id is the coin-shop tab to show. Every open menu form is closed first, and the coin shop is
    /// then opened or switched to tab id.
    /// </summary>
    public void OpenShop(int id)
    {
        if (uimanager != null)
        {
            uimanager.PlaySoundClick();
            // Shop buttons are ignored while the story map is open or the wheel spins. This makes
            // the later checks that set tab index 5 and stop for a spin unreachable from here.
            if (uimanager.formStoryPlay.isOpened || (uimanager.formluckyWheel.isOpened && uimanager.formluckyWheel.isPlaying))
            {
                return;

            }
            uimanager.formcoins.indexOpenTab = id;
            uimanager.formcoins.currentTabIndex = 2;
            // Each open form is closed, and _selectedTabIndex is set to match it. The ifs run in
            // order, so when several forms are open the last match wins: home and the character
            // shop together leave 3.
            if (uimanager.formHome.isOpened)
            {
                uimanager.formcoins._selectedTabIndex = 1;
                uimanager.formHome.Close();

            }
            if (uimanager.formShop.isOpened)
            {
                uimanager.formcoins._selectedTabIndex = 3;
                uimanager.formShop.Close();
            }
            if (uimanager.formFreeCoins.isOpened)
            {
                uimanager.formcoins._selectedTabIndex = 1;
                uimanager.formFreeCoins.Close();
            }
            if (uimanager.formDailyReward.isOpened || uimanager.formAchievement.isOpened)
            {
                uimanager.formcoins._selectedTabIndex = 1;
                if (uimanager.formDailyReward.isOpened)
                {
                    uimanager.formDailyReward.Close();
                }
                if (uimanager.formAchievement.isOpened)
                {
                    uimanager.formAchievement.Close();
                }
            }
            if (uimanager.formVip.isOpened)
            {
                uimanager.formcoins._selectedTabIndex = 1;
                uimanager.formVip.Close();
            }

            if (uimanager.formStoryPlay.isOpened)
            {
                uimanager.formcoins._selectedTabIndex = 5;
            }
            // A wheel that is open and not spinning is closed before the coin shop opens.
            // Otherwise the shop opens if closed, or switches to tab id if already open.
            if (uimanager.formluckyWheel.isOpened)
            {
                if (uimanager.formluckyWheel.isPlaying)
                {
                    return;
                }
                else
                {
                    uimanager.formcoins._selectedTabIndex = 1;
                    uimanager.formluckyWheel.Close();
                    uimanager.formcoins.Open();
                }
            }
            else if (!uimanager.formcoins.isOpened)
            {
                uimanager.formcoins.Open();
            }
            else
            {
                uimanager.formcoins.indexOpenTab = id;

                uimanager.formcoins.SelectTab(id);
            }



        }
        else
        {

            if (!GameManager.instance.formShops.isOpened)
            {
                GameManager.instance.formShops.indexOpenTab = id;
                GameManager.instance.formShops.Open();
            }
            else
            {
                GameManager.instance.formShops.SelectTab(id);
            }


        }


    }

    /// <summary>
    /// Shows free coins after closing whichever menu forms are open, recording on free coins a tab
    /// value that matches the form left.
    /// </summary>
    public void OpenFreeCoin()
    {
        if (uimanager != null)
        {
            uimanager.PlaySoundClick();

            // Does nothing if free coins is already showing, the story map is open or the wheel spins.
            if (uimanager.formFreeCoins.isOpened)
            {
                return;
            }
            if (uimanager.formStoryPlay.isOpened || (uimanager.formluckyWheel.isOpened && uimanager.formluckyWheel.isPlaying))
            {
                return;
            }
            // img_light is turned on before any form closes, and stays on even if the later
            // spinning-wheel check returns.
            uimanager.img_light.SetActive(true);
            uimanager.formFreeCoins.currentTabIndex = 4;
            if (uimanager.formHome.isOpened)
            {
                uimanager.formFreeCoins._selectedTabIndex = 1;
                uimanager.formHome.Close();

            }
            if (uimanager.formShop.isOpened)
            {
                uimanager.formFreeCoins._selectedTabIndex = 3;
                uimanager.formShop.Close();
            }
            if (uimanager.formDailyReward.isOpened || uimanager.formAchievement.isOpened)
            {
                uimanager.formFreeCoins._selectedTabIndex = 1;
                if (uimanager.formDailyReward.isOpened)
                {
                    uimanager.formDailyReward.Close();
                }
                if (uimanager.formAchievement.isOpened)
                {
                    uimanager.formAchievement.Close();
                }
            }
            if (uimanager.formVip.isOpened)
            {
                uimanager.formFreeCoins._selectedTabIndex = 1;
                uimanager.formVip.Close();
            }
            // Unlike OpenShop, this also closes the coin shop when it is open.
            if (uimanager.formcoins.isOpened)
            {
                uimanager.formFreeCoins._selectedTabIndex = 1;
                uimanager.formcoins.Close();
            }
            if (uimanager.formluckyWheel.isOpened)
            {
                if (uimanager.formluckyWheel.isPlaying)
                {
                    return;
                }
                else
                {
                    uimanager.formFreeCoins._selectedTabIndex = 1;
                    uimanager.formluckyWheel.Close();
                    uimanager.formFreeCoins.Open();

                }
            }
            else
            {
                uimanager.formFreeCoins.Open();
            }
        }
    }

    /// <summary>
    /// Adds nothing to the base close.
    /// </summary>
    public override void Close()
    {



        base.Close();
    }

}
