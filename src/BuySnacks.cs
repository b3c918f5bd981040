/*
 * Sells snacks for Work's money, and each purchase raises the hacker multiplier. The price
 * compounds by 15% per snack from the inspector's starting cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySnacks : MonoBehaviour
{
    public Work workButton;
    public BuyHacker buyHackerButton;
    public GameObject thisObject;
    private Color gray = new Color(0.75f, 0.75f, 0.75f);
    public Text buySnacksText;
    public int count;
    public float cost;
    float baseCost;
    
    void Start()
    {
        // Later prices are computed from this base, so the inspector value must be set before
        // Start.
        baseCost = cost;
    }

    void Update()
    {
        buySnacksText.text = "Buy Snacks: " + cost + "$";
        if(workButton.money >= cost)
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
        if(workButton.money >= cost)
        {
            count += 1;
            workButton.money -= cost;
            // Each snack adds one to the factor applied to every hacker's output, not only to new
            // hackers.
            buyHackerButton.multi += 1;
            cost = Mathf.Round(baseCost * Mathf.Pow(1.15f, count));
        }
    }
}
