/*
 * Sells "hackers" that generate clicks over time. Clicked spends clicks on the shared Click
 * counter, raises clicksPerSecond and recomputes the cost. Update adds the passive income each
 * frame, scaled by multi, which BuySnacks raises. Once ten hackers are bought, the Building and
 * Work panels are revealed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyHacker : MonoBehaviour
{
    public Click clickButton;
    public GameObject thisObject;
    public GameObject workObject;
    public GameObject buildingObject;
    public GameObject clicksPerSecondObject;
    private Color gray = new Color(0.75f, 0.75f, 0.75f);
    public Text info;
    public Text clicksPerSecondText;
    public int multi = 1;
    public int count;
    public float increase = 0.1f;
    public float cost = 10;
    public float clicksPerSecond;
    float baseCost;

    void Start()
    {
        // Captures the cost set in the inspector, so each later price compounds from the base and
        // not from an earlier rounded price.
        baseCost = cost;
        multi = 1;
        thisObject.GetComponent<Image>().color = Color.white;
    }

    void Update()
    {
        // Frame time keeps the income independent of frame rate: 0.5 clicks per second with multi
        // 2 adds 1 click per second.
        clickButton.clicks += Time.deltaTime * clicksPerSecond * multi;
        info.text = "Buy Hacker (" + count + ")\nCost: " + cost + "\nAdds " + (Mathf.Round(increase * multi * 10) / 10) + " Clicks per Second";
        clicksPerSecondText.text = (Mathf.Round(clicksPerSecond * 10) / 10 * multi) + " Clicks per Second";
        if(clickButton.clicks >= cost)
        {
            thisObject.GetComponent<Image>().color = Color.white;
        }
        else
        {
            thisObject.GetComponent<Image>().color = gray;
        }
        if(count >= 10)
        {
            buildingObject.SetActive(true);
            workObject.SetActive(true);
        }
        if(clicksPerSecond > 0)
        {
            clicksPerSecondObject.SetActive(true);
        }
    }

    public void Clicked()
    {
        if(clickButton.clicks >= cost)
        {
            clickButton.clicks -= cost;
            count += 1;
            // With a base of 10 and count 2, this gives round(10 × 1.3225) = 13.
            cost = Mathf.Round(baseCost * Mathf.Pow(1.15f, count));
            clicksPerSecond += increase;
        }
    }
}
