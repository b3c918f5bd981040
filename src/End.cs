/*
 * Quits the application on click, but only after a short delay in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class End : MonoBehaviour
{
    float wait;

    void Update()
    {
        wait += Time.deltaTime;
    }

    public void Clicked()
    {
        // Clicks in the first 1.5 seconds are ignored.
        if(wait >= 1.5f)
        {
            Application.Quit();
        }
    }
}
