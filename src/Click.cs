/*
 * Holds the shared click total and the clicks-per-click amount that the other components read and
 * spend. Start hides every progression panel, and Update reveals the counter and the hacker shop
 * as the total grows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour
{
    public float clicks;
    public float clicksPerClick = 1;
    public GameObject clickButton;
    public GameObject clickCounterObject;
    public GameObject buyHackerObject;
    public GameObject buildingObject;
    public GameObject workObject;
    public GameObject moneyCounterObject;
    public GameObject clicksPerSecondObject;
    public GameObject clicksPerClickObject;
    public GameObject buySnacksObject;
    public GameObject giveawayObject;
    public Text clickCounterText;

    void Start()
    {
        // These are all hidden at first. Other components reactivate them when their own
        // thresholds are met, and nothing here hides them again.
        clickCounterObject.SetActive(false);
        buyHackerObject.SetActive(false);
        buildingObject.SetActive(false);
        workObject.SetActive(false);
        moneyCounterObject.SetActive(false);
        clicksPerSecondObject.SetActive(false);
        clicksPerClickObject.SetActive(false);
        buySnacksObject.SetActive(false);
        giveawayObject.SetActive(false);
    }

    void Update()
    {
        // Exactly 1 uses the singular form. Other values are shown rounded to one decimal, since
        // passive income makes the total fractional.
        if(clicks != 1)
        {
            clickCounterText.text = "You Clicked:\n" + (Mathf.Round(clicks * 10) / 10) + " Times";
        }
        else
        {
            clickCounterText.text = "You Clicked:\n1 Time";
        }
        if(clicks > 0)
        {
            clickCounterObject.SetActive(true);
        }
        // The shop appears at 10 clicks, which is the default price of the first hacker.
        if(clicks >= 10)
        {
            buyHackerObject.SetActive(true);
        }
    }

    public void Clicked()
    {
        // Building upgrades can raise this amount above 1.
        clicks += clicksPerClick;
    }
}
