/*
 * Runs a staged project that turns money into permanent clicks-per-click upgrades and ends the
 * game after the last stage. Clicked spends one unit of Work's money for one point of progress.
 * Update turns any progress that reaches the goal into a level-up, raises the shared
 * Click.clicksPerClick by the stage's increase, and reveals further UI panels as the stage grows.
 * LevelUp sets the name, goal and increase for the new stage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Building : MonoBehaviour
{
    public Click clickButton;
    public Work workButton;
    private Color gray = new Color(0.75f, 0.75f, 0.75f);
    public GameObject thisObject;
    public GameObject clicksPerClickObject;
    public GameObject buySnacksObject;
    public GameObject giveawayObject;
    public Text info;
    public Text clicksPerClickText;
    public int stage;
    public string project = string.Empty;
    public float increase;
    public float progress;
    public float goal;
	public Texture2D cursorTexture;
	public CursorMode cursorMode = CursorMode.Auto;
	public Vector2 hotSpot = Vector2.zero;

    void Start()
    {
        // Assumes stage starts at 0, so this first LevelUp yields stage 1 with goal 1 and increase
        // 1.
        LevelUp();
        thisObject.GetComponent<Image>().color = gray;
    }

    void Update()
    {
        info.text = project + ":\n" + progress + " \\ " + goal + "\nCost: 1$\nAdds " + increase + " Clicks per Click";
        // A loop, not an if, so enough surplus progress can clear several stages in one frame.
        while(progress >= goal)
        {
            // Reaching the goal while on stage 7 switches to the End-Game scene.
            if(stage == 7)
            {
                SceneManager.LoadScene("End-Game");
            }
            // Subtracting the goal keeps any overflow: progress 6 against goal 4 leaves 2 toward
            // the next stage.
            progress -= goal;
            clickButton.clicksPerClick += increase;
            LevelUp();
        }
        // The thresholds are cumulative, so each reveal stays on at later stages.
        if(stage >= 2)
        {
            clicksPerClickObject.SetActive(true);
            clicksPerClickText.text = clickButton.clicksPerClick + " Clicks per Click";
        }
        if(stage >= 4)
        {
            buySnacksObject.SetActive(true);
            giveawayObject.SetActive(true);
        }
        if(stage >= 7)
        {
            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        }
        // Greyed out whenever a click could not pay the 1$ cost.
        if(workButton.money >= 1)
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
        // With less than 1 money, the click does nothing.
        if(workButton.money >= 1)
        {
            workButton.money -= 1;
            progress += 1;
        }
    }

    public void LevelUp()
    {
        stage += 1;
        ChooseProjectName();
        // The goal grows quadratically while the reward grows linearly: stage 3 needs 9 progress
        // and adds 3 clicks per click.
        goal = Mathf.Pow(stage, 2);
        increase = stage;
    }
    
    /// <summary>
    /// Stages outside 1 to 7 fall through to the default text.
    /// </summary>
    public void ChooseProjectName() {
        switch(stage)
        {
            case 1:
                project = "Crack your knuckles";
                break;
            case 2:
                project = "Connect a keyboard to your computer";
                break;
            case 3:
                project = "Plug your computer to the internet";
                break;
            case 4:
                project = "Research on Google Chrome";
                break;
            case 5:
                project = "Start scripting";
                break;
            case 6:
                project = "Make a clicker game to pass time";
                break;
            case 7:
                project = "Break the fourth wall";
                break;
            default:
                project = "If you see this message you fag";
                break;
        }
    }
}
