/*
 * Shows the daily task list and lets the player claim each task's reward. Open fetches the shared
 * ConfigManager and DailyrewardData singletons and blocks input for 0.7 seconds while the bottom
 * animation plays. RenderItemAll fills each row from the progress counters; FormHome.Open calls it
 * ahead of time. RewardDaily pays one task in gold or gems and marks it claimed in the data and on
 * screen. ResetDaily clears the reveal and claim flags and zeroes the four counters. Close hides
 * the countdown text and clears the daily badge on whichever manager is present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Model;
using UnityEngine;
using UnityEngine.UI;

public class FormDailyReward : FormBase
{
    /// <summary>
    /// Parent of the task rows in list order. Item(i) looks rows up by child index, so row i must
    /// match entry i of the list passed to RenderItemAll.
    /// </summary>
    public GameObject lstItems;

    public ConfigManager configManager;

    private DailyrewardData dailyrewardData;
    public PopupInfor popupInfor;

    public GeAnimBottom geanimBottom;

    /// <summary>
    /// Reward icons: [0] is used for rewards of 50 or more and [1] for smaller ones, so at least
    /// two entries are needed.
    /// </summary>
    public Sprite[] lstSprType;

    /// <summary>
    /// BELOW THIS COMMENT IS HANDLE COUNT DOWN DAILY REWARD
    /// </summary>
    public Text txt_Time;
    int timeRemaining;
    string keyTimeDaily = "timedaily";
    string strhour;
    string strminute;
    string strsecond;
    DateTime timeReward;

    /// <summary>
    /// Returns the row at this child index. The index must be below the child count of lstItems.
    /// </summary>
    GameObject Item(int index)
    {
        return lstItems.transform.GetChild(index).gameObject;
    }

    public override void Open()
    {
        // When a UIManager exists, the tab cover is shown and the home form stops taking clicks
        // until DelayOpenblockform lifts both.
        if (UIManager.instance != null)
        {
            UIManager.instance.img_HideTabs.gameObject.SetActive(true);
            UIManager.instance.formHome.cgForm.blocksRaycasts = false;
        }
        base.Open();
        if (UIManager.instance != null)
        {
            StartCoroutine(DelayOpenblockform());
        }

        // Inspector references may be empty, so the singletons are fetched lazily. RenderItemAll
        // and ResetDaily repeat this because they can run before Open.
        if (configManager == null) configManager = ConfigManager.instance;
        if (dailyrewardData == null) dailyrewardData = DailyrewardData.instance;
        geanimBottom.MoveIn();

    }
    /// <summary>
    /// After 0.7 seconds, turns clicks back on for this form and the home form and hides the cover,
    /// undoing what Open set.
    /// </summary>
    IEnumerator DelayOpenblockform()
    {
        yield return new WaitForSeconds(.7f);
        this.cgForm.blocksRaycasts = true;
        UIManager.instance.img_HideTabs.gameObject.SetActive(false);
        UIManager.instance.formHome.cgForm.blocksRaycasts = true;
    }


    /// <summary>
    /// Row children are fixed by index: 1 icon, 2 description, 3 get button (its child 0 is the
    /// progress text and child 1 the Button), 4 reward value, 5 claimed mark, 6 progress overlay.
    /// Rows beyond lst.Count keep their old state. A list longer than the row count makes GetChild
    /// fail.
    /// </summary>
    public void RenderItemAll(List<DailyReward> lst)
    {
        if (configManager == null) configManager = ConfigManager.instance;
        
        for (int i = 0; i < lst.Count; i++)
        {
            var data = lst[i];
            var txt_Des = Item(i).transform.GetChild(2).GetComponent<Text>();
            var txtValueGift = Item(i).transform.GetChild(4).GetComponent<Text>();
            var img_typeGift = Item(i).transform.GetChild(1).GetComponent<Image>();

            var btnGet = Item(i)
                .transform
                .GetChild(3)
                .gameObject;

            var btnProcessObj = Item(i)
                .transform
                .GetChild(6)
                .gameObject;
            var imgClaimed = Item(i).transform.GetChild(5).gameObject;

            var txtProgess = btnGet.transform
                .GetChild(0)
                .GetComponent<Text>();
            //0: play match  1: win match  2: spin Wheel free   3: spin wheel video
            int matchprogress = 0;
            int matchWinprogress = 0;
            int spinwheel2progress = 0;
            int spinwheel3progress = 0;
            txt_Des.text = data.StrInfor;
            txt_Des.color = new Color32(156, 156, 156, 255);
            // Each type clamps its counter to ValueMax, and the label reads "GET" once the goal is
            // reached. For example, CountMatch 7 with ValueMax 5 clamps to 5 and shows GET, while
            // 3 shows 3/5. A type outside 0–3 leaves the progress text and button state untouched.
            if (data.Type == 0)
            {
                matchprogress = (configManager.CountMatch >= data.ValueMax) ? (data.ValueMax) : (configManager.CountMatch);
                txtProgess.text = (matchprogress == data.ValueMax) ? "GET" : matchprogress + "/" + data.ValueMax;

                if (matchprogress == data.ValueMax)
                {
                    // Reaching the goal marks the task revealed in the shared data. FormHome.Open
                    // reads this flag to light the daily badge, and this method never sets it back
                    // to 0.
                    if (data.IsReveal == 0) data.IsReveal = 1;
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    btnProcessObj.SetActive(false);

                }
                else
                {
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    btnProcessObj.SetActive(true);
                }
            }
            else if (data.Type == 1)
            {
                matchWinprogress = (configManager.CountMatchWin >= data.ValueMax) ? (data.ValueMax) : (configManager.CountMatchWin);
                txtProgess.text = (matchWinprogress == data.ValueMax) ? "GET" : (matchWinprogress) + "/" + data.ValueMax;
                if ((matchWinprogress == data.ValueMax))
                {
                    if (data.IsReveal == 0) data.IsReveal = 1;
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    btnProcessObj.SetActive(false);
                }
                else
                {
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    btnProcessObj.SetActive(true);
                }
            }
            else if (data.Type == 2)
            {
                spinwheel2progress = (configManager.SpinWheelFree >= data.ValueMax) ? (data.ValueMax) : (configManager.SpinWheelFree);
                txtProgess.text = (spinwheel2progress == data.ValueMax) ? "GET" : (spinwheel2progress) + "/" + data.ValueMax;
                if ((spinwheel2progress == data.ValueMax))
                {
                    if (data.IsReveal == 0) data.IsReveal = 1;
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    btnProcessObj.SetActive(false);
                }
                else
                {
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    btnProcessObj.SetActive(true);
                }
            }
            else if (data.Type == 3)
            {
    
                    spinwheel3progress = (configManager.SpinWheelVideo >= data.ValueMax) ? (data.ValueMax) : (configManager.SpinWheelVideo);
                    txtProgess.text = (spinwheel3progress == data.ValueMax) ? "GET" : (spinwheel3progress) + "/" + data.ValueMax;
                if ((spinwheel3progress == data.ValueMax))
                {
                    if (data.IsReveal == 0) data.IsReveal = 1;
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = true;
                    txt_Des.color = new Color32(255, 255, 255, 255);
                    btnProcessObj.SetActive(false);
                }
                else
                {
                    btnGet.transform.GetChild(1).GetComponent<Button>().interactable = false;
                    txt_Des.color = new Color32(156, 156, 156, 255);
                    btnProcessObj.SetActive(true);
                }
            }
            // The value text shows the raw reward amount. The icon below uses the same 50
            // threshold that RewardDaily uses to choose the currency.
            txtValueGift.text = data.GiftReward.ToString();
            // The icon picks lstSprType[0] at 50 or more and lstSprType[1] below that.
            img_typeGift.overrideSprite = (data.GiftReward >= 50) ? lstSprType[0] : lstSprType[1];
            // A claimed row overrides the progress state set above. The button and overlay hide
            // and the claimed mark shows, even if the counter is below the goal.
            if (data.IsClaim == 1)
            {
                imgClaimed.SetActive(true);
                btnProcessObj.SetActive(false);
                txt_Des.color = new Color32(255, 255, 255, 255);
                btnGet.SetActive(false);
            }
            else
            {
                // The get button is shown, and whether it is clickable was already set by the
                // progress branch above.
                imgClaimed.SetActive(false);
                btnGet.SetActive(true);
            }


        }
    }

    /// <summary>
    /// Ignores the request while the tab cover is up, so back can't fire during the opening lock.
    /// This needs UIManager.instance to exist.
    /// </summary>
    public void ClosePanel()
    {
        if(UIManager.instance.img_HideTabs.gameObject.activeInHierarchy == false)
        {
            UIManager.instance.formTab.OnClickBack();
        }
    }


    public override void Close()
    {
   
        base.Close();
       
        if (txt_Time.gameObject.activeInHierarchy)
        {
            txt_Time.gameObject.SetActive(false);
        }

        // With a UIManager the home badge is cleared. Otherwise the end-game form's badge is
        // hidden and its CheckDaily runs.
        if (UIManager.instance != null)
        {
            UIManager.instance.formHome.notifi_daily.SetActive(false);
        }
        else
        {
            GameManager.instance.formEndGame.img_Notify.gameObject.SetActive(false);
            GameManager.instance.formEndGame.CheckDaily();
        }
        geanimBottom.MoveOut();
    }
    /// <summary>
    /// id is both the list index and the row index. The reward uses the same 50 threshold as the
    /// icon in RenderItemAll: for example, 100 adds 100 gold and 20 adds 20 gems.
    /// </summary>
    public void RewardDaily(int id)
    {
        if (UIManager.instance != null)
        {
            // The click sound comes from the menu sound player when a UIManager exists, otherwise
            // from the gameplay sound list.
            Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[4]);
        }

        else
        {
            GameManager.instance.soundUI.PlayListSoundUi(7);
        }

        var giftReward = DailyrewardData.instance.lst[id].GiftReward;
        // Rewards of 50 or more are paid as gold and smaller ones as gems, as the icon shows.
        if (giftReward >= 50)
        {
            configManager.Gold += giftReward;
        }
        else
        {
            configManager.Gem += giftReward;
        }
        var btnGet = Item(id)
            .transform
            .GetChild(3)
            .gameObject;
        var dailyFactory = new DailyrewardFactory();
        // SaveClaim receives the list before IsClaim is set on the entry in memory. RenderItemAll
        // later reads that in-memory flag.
        dailyFactory.SaveClaim(id, DailyrewardData.instance.lst);
        DailyrewardData.instance.lst[id].IsClaim = 1;
        // Puts the row into the claimed look directly instead of re-rendering: the child 3 button
        // hides, the child 5 mark shows and the child 6 overlay hides.
        btnGet.SetActive(false);
        Item(id).transform.GetChild(5).gameObject.SetActive(true);
        Item(id).transform.GetChild(6).gameObject.SetActive(false);
        popupInfor.isSuccess = true;
        popupInfor.Open();
      
    }


    /// <summary>
    /// Clears every task's reveal and claim flags in memory and zeroes the four counters. The rows
    /// keep their current look until RenderItemAll runs again.
    /// </summary>
    public void ResetDaily()
    {
        if (dailyrewardData == null) dailyrewardData = DailyrewardData.instance;
        for (int i = 0; i < dailyrewardData.lst.Count; i++)
        {
            var item = dailyrewardData.lst[i];
            if (item.IsReveal == 1) item.IsReveal = 0;
            if (item.IsClaim == 1) item.IsClaim = 0;
        }

        configManager.CountMatch = 0;
        configManager.CountMatchWin = 0;
        configManager.SpinWheelFree = 0;
        configManager.SpinWheelVideo = 0;
    }
}
