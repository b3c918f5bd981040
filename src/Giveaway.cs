/*
 * Offers a paid lottery for Work's money. Clicked charges the cost and, on a win, pays out half of
 * cost times rate. Update shows the win message for ten seconds using winTimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Giveaway : MonoBehaviour
{
    public Work workButton;
    private Color gray = new Color(0.75f, 0.75f, 0.75f);
    public GameObject thisObject;
    public Text giveawayText;
    public float cost = 10;
    public float rate = 10;
    float winTimer;

    void Start()
    {
        thisObject.GetComponent<Image>().color = gray;
        winTimer = 0;
    }

    void Update()
    {
        if(winTimer > 0)
        {
            giveawayText.text = "You won " + Mathf.Round(cost * rate / 2) + "$";
            winTimer -= Time.deltaTime;
        }
        else
        {
            giveawayText.text = "Participate in a Giveaway:\nCost: " + cost + "$"; 
        }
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
            workButton.money -= cost;
            // The float overload of Random.Range returns a value from 0 to rate, and its ceiling
            // equals 1 only for values in (0, 1]. With rate 10 that is about one chance in ten,
            // and a win of cost 10 pays 50.
            if(Mathf.Ceil(Random.Range(0, rate)) == 1)
            {
                winTimer = 10;
                workButton.money += cost * rate / 2; 
            }
            else
            {
                // A loss clears any win message that is still showing.
                winTimer = 0;
            }
        }
    }
}
