using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Core.Util;

/// <summary>
/// Base of every form: Open shows it and fades cgForm in, Close fades it out and then hides it.
/// Callers treat alpha == 1 as fully shown and turn blocksRaycasts back on themselves.
/// </summary>
public class FormBase : BaseGameObject
{
    public CanvasGroup cgForm;
    public bool isOpened;
    // The tab this form is (FormTab.idTab) and the tab Back returns to (FormTab.tab_Prev); 0 is no tab.
    public int currentTabIndex;
    public int _selectedTabIndex;

    const float timeFade = 0.5f;

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        isOpened = true;
        // A tab form tells the menu's tab bar where it is, so its Back button knows where to go.
        if (currentTabIndex != 0 && UIManager.instance != null)
        {
            UIManager.instance.formTab.idTab = currentTabIndex;
            UIManager.instance.formTab.tab_Prev = _selectedTabIndex;
        }
        cgForm.DOFade(1, timeFade);
    }

    public virtual void Close()
    {
        isOpened = false;
        cgForm.DOFade(0, timeFade).OnComplete(delegate
        {
            // Opened again while fading out: stay shown.
            if (!isOpened)
            {
                gameObject.SetActive(false);
            }
        });
    }

    public void GetCoins(Text txt)
    {
        txt.text = Utils.ConvertToMoneyString(ConfigManager.instance.Gold.ToString());
    }

    public void GetGems(Text txt)
    {
        txt.text = Utils.ConvertToMoneyString(ConfigManager.instance.Gem.ToString());
    }

    public void GetBeans(Text txt)
    {
        txt.text = Utils.ConvertToMoneyString(ConfigManager.instance.Beans.ToString());
    }
}
