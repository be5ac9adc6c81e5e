/*
 * Help form whose buttons send the player to the free-coins form or a shop, depending on which
 * manager exists, and then close the help form.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormGuide : FormBase
{
    private UIManager uiManager;

    public Text txt_des;
    public Text txt_inButton;
    public Button[] lst_Btn;
    private void Start()
    {
    }
    public override void Open()
    {
        base.Open();
        // When a GameManager exists, button 2 is shown in place of button 0, so lst_Btn needs at
        // least three entries.
        if (GameManager.instance!=null)
        {
            lst_Btn[2].gameObject.SetActive(true);
            lst_Btn[0].gameObject.SetActive(false);
        }
    }
	public override void Close()
    {
        base.Close();
    }

    public void OnclickClose()
    {
        Close();
    }

    /// <summary>
    /// Opens free coins and closes an open sale form when a UIManager exists. Without one, it only
    /// closes this form.
    /// </summary>
    public void GoToFreeCoins()
    {
        if (UIManager.instance!=null)
        {
            uiManager = UIManager.instance;
            uiManager.formTab.OpenFreeCoin();
            if (uiManager.formBuySales.isOpened)
            {
                uiManager.formBuySales.Close();
            }
        }
        Close();
    }
    /// <summary>
    /// With a UIManager it opens shop tab 0 and closes the sale form. Otherwise it opens the
    /// gameplay shop and closes the buy-heroes form. Both paths then close this form.
    /// </summary>
    public void GoShop()
    {
        if (UIManager.instance!=null)
        {
            uiManager = UIManager.instance;
            uiManager.formTab.OpenShop(0);
            if (uiManager.formBuySales.isOpened)
            {
                uiManager.formBuySales.Close();
            }
        }
        else
        {
            GameManager.instance.formShops.Open();
            if (GameManager.instance.formBuyHeroes.isOpened)
            {
                GameManager.instance.formBuyHeroes.Close();
            }
        }
        Close();
    }
}
