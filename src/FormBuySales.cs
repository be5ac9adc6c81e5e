using Core.Util;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sale offer for hero 1's next transform: idTransHero is the LvChar it gives, at 0.8 of that
/// level's cost (lstCostGoku read as GameManager.CheckSaleTransforms reads it).
/// </summary>
public class FormBuySales : FormBase
{
    public int idTransHero;
    public int[] lstCostGoku;
    public Text txt_Transform;
    public Text txt_Cost;
    public FormGuide formGuide;

    int cost;

    public override void Open()
    {
        base.Open();
        cost = (int)(lstCostGoku[idTransHero] * 0.8f);
        // The shop shows the level one above LvChar.
        txt_Transform.text = "G-SSJ: " + (idTransHero + 1);
        txt_Cost.text = Utils.ConvertToMoneyString(cost.ToString());
    }

    public void BuyHero()
    {
        ConfigManager config = ConfigManager.instance;
        if (config.Gold >= cost)
        {
            config.Gold -= cost;
            config.LvChar = idTransHero;
            MissionVIP.instance.OpenSSJGoku = config.LvChar;
            Close();
            // Bought: the SALE button of this scene goes.
            Button btnSale = UIManager.instance != null ? UIManager.instance.formHome.btnSaleHeroes : GameManager.instance.btn_SaleHeroes;
            btnSale.gameObject.SetActive(false);
        }
        else
        {
            formGuide.Open();
            formGuide.txt_des.text = UIConstant.GlobalData.notEnoughCoin;
        }
    }
}
