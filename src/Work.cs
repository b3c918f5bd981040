/*
 * Converts clicks into money at a fixed rate. Each click spends investment clicks from the shared
 * counter and adds payout money, which Building, BuySnacks and Giveaway then spend.
 */
using UnityEngine;
using UnityEngine.UI;

public class Work : MonoBehaviour
{
    public Click clickButton;
    private Color gray = new Color(0.75f, 0.75f, 0.75f);
    public GameObject thisObject;
    public GameObject moneyCounterObject;
    public Text workText;
    public Text moneyCounterText;
    public float money;
    public float investment;
    public float payout;

    void Start()
    {
        thisObject.GetComponent<Image>().color = gray;
        investment = 100;
        payout = 1;
    }

    void Update()
    {
        workText.text = "Export clicks to indian click farm.\n100 clicks = 1$";
        // The money counter is only revealed, never hidden here, so it stays visible after the
        // money is spent.
        if(money > 0)
        {
            moneyCounterObject.SetActive(true);
        }
        moneyCounterText.text = money + "$";
        if(clickButton.clicks >= investment)
        {
            thisObject.GetComponent<Image>().color = Color.white;
        }
        else
        {
            thisObject.GetComponent<Image>().color = gray;
        }
    }

    public void Clicked()
    {
        // Converts one batch per click. Extra clicks stay in the counter.
        if(clickButton.clicks >= investment)
        {
            clickButton.clicks -= investment;
            money += payout;
        }
    }
}
