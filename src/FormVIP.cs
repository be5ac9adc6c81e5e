/*
 * Builds and shows a tier-by-tier VIP screen. Each child of lstVips is one tier, filled from the
 * JSON array under "vip" in the Resources asset "vip", and each tier's claim and revealed flags
 * can be overridden by PlayerPrefs. LoadData must run first, because it fetches the ConfigManager
 * that Open, the claim handler and Close all read. LoadVipData builds one VIP object into
 * lst_VipClass at the tier's index, and RenderVipdata writes that object into the tier's fixed
 * child slots. Open and a claim both move the scroll snap to vipPoint_Current, the index that
 * every later claim, reload and render acts on.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Core.Model;
using Core.Util;
using UnityEngine.UI.Extensions;
using System;
public class FormVIP : FormBase
{
    /// <summary>
    /// Tier index the form is showing and acting on. The same index selects the child of lstVips,
    /// the entry in lst_VipClass, the button in lstBtn_Claims and the sprite in lstSprnumber.
    /// </summary>
    public int vipPoint_Current = 0;
    public Image vipNumber;
    public Text txt_MyVip;
    public GameObject lstVips;
    /// <summary>
    /// Indexed by VIP level, so it needs an entry for every level shown, including level 8 after
    /// the last claim.
    /// </summary>
    public Sprite[] lstSprnumber;
    public Button btn_Claim;
    /// <summary>
    /// One claim button per tier, in the same order as the children of lstVips.
    /// </summary>
    public Button[] lstBtn_Claims;
    public HorizontalScrollSnap horiscrollSnap;
    public ScrollRect scrollRect;

    private ConfigManager config;
    public TypeMission typeMission;
    public TypeBenefit typebenefit;
    public TypeReward typeReward;
    public PopupGift popupGift;
    //For load data
    private TextAsset file;
    private string jsonString = string.Empty;
    /// <summary>
    /// Holds whichever tier LoadVipData built last.
    /// </summary>
    private VIP vipDataAll = new VIP();
    /// <summary>
    /// Set only when LoadVipData builds the tier whose index equals config.Vip.
    /// </summary>
    private VIP vipDataCurrent = new VIP();

    /// <summary>
    /// Entry i holds the data for tier i. LoadData with true appends the entries in order, and
    /// later reloads replace them in place.
    /// </summary>
    public List<VIP> lst_VipClass = new List<VIP>();

    /// <summary>
    /// Pass true only while lst_VipClass is empty, or the appended entries fall out of step with
    /// the child indices; pass false once the list holds every tier. If the asset is not found,
    /// jsonString keeps its previous value.
    /// </summary>
    public void LoadData(bool isLoad)
    {
        if (config == null)
        {
            config = ConfigManager.instance;
        }
        file = Resources.Load("vip") as TextAsset;
        if (file != null)
        {
            jsonString = file.ToString();
        }
        // The JSON array needs at least as many entries as lstVips has children.
        for (int i = 0; i < lstVips.transform.childCount; i++)
        {
            LoadVipData(i, isLoad);
            RenderVipdata(i);
        }
    }
    private void LoadVipData(int i, bool isLoaded)
    {
        // The whole file is parsed again for every tier that is loaded.
        JsonData objectVip = JsonMapper.ToObject(jsonString);
        JsonData lst_VipData = objectVip["vip"];

        string nameClaim = "vip_claim";
        string nameRevealed = "vip_revealed";

        JsonData lst_mission = lst_VipData[i]["mission"];

        VIP vipData = new VIP();
        vipData.VipCurrent = config.Vip;
        // A stored PlayerPrefs value wins and the JSON flag is only the default; for tier 2 the
        // key is "vip_claim2".
        int isClaim = PlayerPrefs.GetInt(nameClaim + i, Utils.GetInt(lst_VipData[i]["isClaimed"].ToString()));
        int isRevealed = PlayerPrefs.GetInt(nameRevealed + i, Utils.GetInt(lst_VipData[i]["isRevealed"].ToString()));
        vipData.isClaim = isClaim;
        vipData.isRevealed = isRevealed;

        for (int j = 0; j < lst_mission.Count; j++)
        {
            // The factories receive the tier index, the item index and the raw asset, not the
            // parsed object.
            VipMission vipmission = typeMission.CreateMission(i, j, file);
            vipData.lstMissions.Add(vipmission);
        }
        for (int j = 0; j < lst_VipData[i]["benefit"].Count; j++)
        {
            VipBenefit benefit = typebenefit.CreateBenefit(i, j, file);
            vipData.lstBenefits.Add(benefit);
        }
        for (int j = 0; j < lst_VipData[i]["reward"].Count; j++)
        {
            VipReward reward = typeReward.CreateReward(i, j, file);
            vipData.lstRewards.Add(reward);
        }
        // Appending assumes tiers arrive in order from 0, so that i equals the list's current
        // count. Replacing requires entry i to exist already.
        if (isLoaded == true)
        {
            lst_VipClass.Add(vipData);
        }
        else
        {
            lst_VipClass[i] = vipData;
        }
        if (i == config.Vip)
        {
            vipDataCurrent = vipData;
        }
        vipDataAll = vipData;
    }
    /// <summary>
    /// Child 3 holds the completion badge, children 6 to 8 the mission titles, 9 to 11 the benefit
    /// titles and 12 to 14 the reward gifts. Only the first three missions and benefits get text,
    /// but every mission counts toward completion.
    /// </summary>
    public void RenderVipdata(int vipcurrent)
    {
        GameObject item = Item(vipcurrent);
        Text txtMission1 = item.transform.GetChild(6).GetComponent<Text>();
        Text txtMission2 = item.transform.GetChild(7).GetComponent<Text>();
        Text txtMission3 = item.transform.GetChild(8).GetComponent<Text>();
        float count = 0;
        for (int i = 0; i < lst_VipClass[vipcurrent].lstMissions.Count; i++)
        {
            if (i == 0)
            {
                txtMission1.text = lst_VipClass[vipcurrent].lstMissions[0].titleMission;
            }
            if (i == 1)
            {
                txtMission2.text = lst_VipClass[vipcurrent].lstMissions[1].titleMission;
            }
            if (i == 2)
            {
                txtMission3.text = lst_VipClass[vipcurrent].lstMissions[2].titleMission;
            }
            if (lst_VipClass[vipcurrent].lstMissions[i].isSuccess == 1)
            {
                count++;
            }
        }
        // Percentage of missions with isSuccess 1: 2 of 3 gives 66.66667. An empty list gives NaN,
        // which never equals 100.
        float complete = (count / lst_VipClass[vipcurrent].lstMissions.Count) * 100.0f;
        // The reveal is set only on the in-memory object. This file writes only the claim key to
        // PlayerPrefs, so a reload takes isRevealed from PlayerPrefs or the JSON again.
        if (complete == 100 && lst_VipClass[vipcurrent].isClaim == 0)
        {
            lst_VipClass[vipcurrent].isRevealed = 1;
        }

        Text txtBenifit = item.transform.GetChild(9).GetComponent<Text>();
        Text txtBenifit2 = item.transform.GetChild(10).GetComponent<Text>();
        Text txtBenifit3 = item.transform.GetChild(11).GetComponent<Text>();
        for (int i = 0; i < lst_VipClass[vipcurrent].lstBenefits.Count; i++)
        {
            if (i == 0)
            {
                txtBenifit.text = lst_VipClass[vipcurrent].lstBenefits[0].titleBenifit;
            }
            if (i == 1)
            {
                txtBenifit2.text = lst_VipClass[vipcurrent].lstBenefits[1].titleBenifit;
            }
            if (i == 2)
            {
                txtBenifit3.text = lst_VipClass[vipcurrent].lstBenefits[2].titleBenifit;
            }
        }

        GameObject gift1 = item.transform.GetChild(12).gameObject;
        GameObject gift2 = item.transform.GetChild(13).gameObject;
        GameObject gift3 = item.transform.GetChild(14).gameObject;
        // The button can be pressed only for a revealed tier that is not yet claimed.
        if (lst_VipClass[vipcurrent].isRevealed == 1)
        {
            lstBtn_Claims[vipcurrent].interactable = lst_VipClass[vipcurrent].isClaim == 0;
        }
        else
        {
            lstBtn_Claims[vipcurrent].interactable = false;
        }

        // A count of 1 to 3 switches on that many gift slots. Any other count leaves every slot as
        // it was, and no slot is ever switched off here.
        switch (lst_VipClass[vipcurrent].lstRewards.Count)
        {
            case 1:
                gift1.SetActive(true);
                Text txtreward1 = gift1.transform.GetChild(0).GetComponent<Text>();
                txtreward1.text = lst_VipClass[vipcurrent].lstRewards[0].valueGift.ToString();
                break;
            case 2:
                gift1.SetActive(true);
                gift2.SetActive(true);
                Text txtreward21 = gift1.transform.GetChild(0).GetComponent<Text>();
                txtreward21.text = lst_VipClass[vipcurrent].lstRewards[0].valueGift.ToString();
                Text txtreward22 = gift2.transform.GetChild(0).GetComponent<Text>();
                txtreward22.text = lst_VipClass[vipcurrent].lstRewards[1].valueGift.ToString();
                break;
            case 3:
                gift1.SetActive(true);
                gift2.SetActive(true);
                gift3.SetActive(true);
                Text txtreward31 = gift1.transform.GetChild(0).GetComponent<Text>();
                txtreward31.text = lst_VipClass[vipcurrent].lstRewards[0].valueGift.ToString();
                Text txtreward32 = gift2.transform.GetChild(0).GetComponent<Text>();
                txtreward32.text = lst_VipClass[vipcurrent].lstRewards[1].valueGift.ToString();
                Text txtreward33 = gift3.transform.GetChild(0).GetComponent<Text>();
                txtreward33.text = lst_VipClass[vipcurrent].lstRewards[2].valueGift.ToString();
                break;
        }
        GameObject img_Complete = item.transform.GetChild(3).gameObject;

        // The badge appears for each tier up to the player's level while that level is below 8. At
        // VIP 2, tiers 0, 1 and 2 show their percentage.
        if (config.Vip < 8 && vipcurrent <= config.Vip)/// vip current
        {
            img_Complete.SetActive(true);
            Text txt = img_Complete.transform.GetChild(0).GetComponent<Text>();
            txt.text = complete + "%";
        }
    }
    /// <summary>
    /// Blocks input on the home form while this form opens; the coroutine releases it 0.7 seconds
    /// later.
    /// </summary>
    public override void Open()
    {
        UIManager.instance.img_HideTabs.gameObject.SetActive(false);
        UIManager.instance.formHome.cgForm.blocksRaycasts = false;
        base.Open();
        StartCoroutine(DelayOpenblockform());
        scrollRect.horizontal = false;
        // Above level 6 the page is one below the level, so VIP 7 shows tier 6 while VIP 3 shows
        // tier 3. The sprite and label still use the level itself.
        if (config.Vip > 6)
        {
            vipPoint_Current = config.Vip - 1;
            vipNumber.overrideSprite = lstSprnumber[config.Vip];
            txt_MyVip.text = "You: VIP " + config.Vip;
        }
        else
        {
            vipPoint_Current = config.Vip;
            vipNumber.overrideSprite = lstSprnumber[config.Vip];
            txt_MyVip.text = "You: VIP " + config.Vip;
        }
        horiscrollSnap.StartingScreen = vipPoint_Current;

        // Steps the scroll snap one page at a time toward the target. The loop relies on each
        // NextScreen or PreviousScreen call updating _currentPage before the next check.
        while (horiscrollSnap._currentPage != horiscrollSnap.StartingScreen)
        {
            if (horiscrollSnap._currentPage > horiscrollSnap.StartingScreen)
            {
                horiscrollSnap.PreviousScreen();
            }
            else if (horiscrollSnap._currentPage < horiscrollSnap.StartingScreen)
            {
                horiscrollSnap.NextScreen();
            }
        }
        // Reloads the shown tier so that flags changed since the last load, such as a claim, are
        // picked up.
        LoadVipData(vipPoint_Current, false);
        RenderVipdata(vipPoint_Current);
    }
    /// <summary>
    /// After 0.7 seconds, turns raycasts back on for this form and for the home form.
    /// </summary>
    IEnumerator DelayOpenblockform()
    {
        yield return new WaitForSeconds(0.7f);
        cgForm.blocksRaycasts = true;
        UIManager.instance.img_HideTabs.gameObject.SetActive(false);
        UIManager.instance.formHome.cgForm.blocksRaycasts = true;
    }
    /// <summary>
    /// Pays out the current tier, saves the claim, shows the gift popup and advances to the next
    /// tier.
    /// </summary>
    public void OnclickReward()
    {
        // Rewards map by position: slot 0 goes to Gem and slot 1 to Beans. Slot 2 goes to Gold and
        // is also added to MissionVIP's CoinEarn.
        for (int i = 0; i < lst_VipClass[vipPoint_Current].lstRewards.Count; i++)
        {
            if (i == 0)
            {
                config.Gem += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
            }
            if (i == 1)
            {
                ConfigManager.instance.Beans += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
            }
            if (i == 2)
            {
                config.Gold += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
                MissionVIP.instance.CoinEarn += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
            }
        }
        SoundOnMenu.Instance.PlaySound(SoundOnMenu.Instance.lstSoundUI[4]);
        lst_VipClass[vipPoint_Current].isClaim = 1;
        PlayerPrefs.SetInt("vip_claim" + vipPoint_Current, 1);

        // The popup reads positions 0 to 2 directly, so the claimed tier needs at least three
        // rewards.
        popupGift.giftCoins = lst_VipClass[vipPoint_Current].lstRewards[2].valueGift;
        popupGift.giftBeans = lst_VipClass[vipPoint_Current].lstRewards[1].valueGift;
        popupGift.giftKC = lst_VipClass[vipPoint_Current].lstRewards[0].valueGift;
        popupGift.isGiftDaily = false;
        popupGift.Open();

        lstBtn_Claims[vipPoint_Current].interactable = false;
        // Claiming tiers 0 to 6 raises the level by one; for example, claiming tier 3 sets VIP 4.
        // Claiming tier 7 keeps both config.Vip and the index at 7 but shows sprite and label 8.
        if (vipPoint_Current < 7)
        {
            vipPoint_Current++;
            vipNumber.overrideSprite = lstSprnumber[vipPoint_Current];
            txt_MyVip.text = "You: VIP " + vipPoint_Current;
            config.Vip = vipPoint_Current;
            MissionVIP.instance.VipCurrent = config.Vip;
        }
        else if (vipPoint_Current == 7)
        {
            config.Vip = 7;
            MissionVIP.instance.VipCurrent = config.Vip;
            vipNumber.overrideSprite = lstSprnumber[vipPoint_Current + 1];
            txt_MyVip.text = "You: VIP " + (vipPoint_Current + 1);
        }
        // Reports the level only after config.Vip has been updated.
        CC_Interface.Current.VipClaimed(config.Vip);

        // Moves the snap to the next page, then reloads and renders the tier at the new index,
        // which is tier 7 again after the last claim.
        horiscrollSnap.NextScreen();
        GameObject item = Item(vipPoint_Current);
        LoadVipData(vipPoint_Current, false);
        RenderVipdata(vipPoint_Current);
    }
    /// <summary>
    /// There is no bounds check here, so the index must stay within the children of lstVips.
    /// </summary>
    public void Next()//click next mission
    {
        UIManager.instance.PlaySoundClick();
        vipPoint_Current++;
        GameObject item = Item(vipPoint_Current);
    }
    public void Previous()//click previous mission
    {
        UIManager.instance.PlaySoundClick();
        vipPoint_Current--;
        GameObject item = Item(vipPoint_Current);
    }

    /// <summary>
    /// Index is the child position in lstVips; Unity's GetChild fails for an index outside the
    /// child count.
    /// </summary>
    private GameObject Item(int index)
    {
        return lstVips.transform.GetChild(index).gameObject;
    }
    /// <summary>
    /// Below level 7, reloads the data for the tier at the player's level without rendering it.
    /// </summary>
    public override void Close()
    {
        if (config.Vip < 7)
        {
            LoadVipData(config.Vip, false);
        }
        UIManager.instance.formHome.notifi_Vip.SetActive(false);
        base.Close();
    }
}
