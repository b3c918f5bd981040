/*
 * Plays the game through a fresh Player per test, as xUnit makes a new test class instance for
 * each test and the constructor runs one frame so every Start has run. Tests skip the grind by
 * writing script fields such as clicks, money or progress directly, then run a frame or a press so
 * the scripts react. They check the results through fields, Texts, shown state and gray Images.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics (cursor, scene asked for, frame time).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's own scene, player loop and presses.
/// </summary>
public class GameTests
{
    readonly Player player = new Player();

    public GameTests()
    {
        player.Frame();
    }

    /// <summary>
    /// The name must be in the current scene, or Find returns null and this throws.
    /// </summary>
    T Script<T>(string name) where T : Component
    {
        return player.Find(name).GetComponent<T>();
    }

    bool Shown(string name)
    {
        return player.Find(name).activeSelf;
    }

    bool Gray(string name)
    {
        return !Script<Image>(name).color.Equals(Color.white);
    }

    /// <summary>
    /// The frame with 1000 clicks shows the hacker shop before the first press.
    /// </summary>
    void HireTenHackers()
    {
        Script<Click>("Click").clicks = 1000;
        player.Frame();
        for(int i = 0; i < 10; i++)
        {
            player.Press("BuyHacker");
        }
    }

    /// <summary>
    /// Progress of 1 + 4 + 9, one square goal per earlier stage, takes the next frame to stage 4.
    /// </summary>
    void ReachStage4()
    {
        HireTenHackers();
        Script<Building>("Building").progress = 1 + 4 + 9;
        player.Frame();
    }

    [Fact]
    public void ClickCountsAndRevealsTheHackerShopAtTen()
    {
        player.Press("Click");
        Assert.Equal("You Clicked:\n1 Time", Script<Text>("ClickCounter").text);
        for(int i = 0; i < 8; i++)
        {
            player.Press("Click");
        }
        Assert.False(Shown("BuyHacker"));
        // With two per press the count goes from 9 to 11, skipping 10, and the shop still appears.
        Script<Click>("Click").clicksPerClick = 2;
        player.Press("Click");
        Assert.Equal("You Clicked:\n11 Times", Script<Text>("ClickCounter").text);
        Assert.True(Shown("BuyHacker"));
    }

    [Fact]
    public void HackersCost15PercentMoreEachAndClickOverTime()
    {
        Click click = Script<Click>("Click");
        BuyHacker buyHacker = Script<BuyHacker>("BuyHacker");
        click.clicks = 35;
        player.Frame();
        player.Press("BuyHacker");
        // These match 10 × 1.15^n rounded: 11.5 to 12, then 13.225 to 13.
        Assert.Equal(12, buyHacker.cost);
        player.Press("BuyHacker");
        Assert.Equal(13, buyHacker.cost);
        // The last argument is decimal places; purchases of 10 and 12 leave 13.
        Assert.Equal(35 - 10 - 12, click.clicks, 1);
        click.clicks = 0;
        player.Wait(10);
        // 600 frames with two hackers give 2 clicks, 0.1 per hacker per second.
        Assert.Equal(2, click.clicks, 1);
        Assert.Equal("0.2 Clicks per Second", Script<Text>("ClicksPerSecond").text);
        // 2 clicks cannot pay 13, so the button is gray and the next press buys nothing.
        Assert.True(Gray("BuyHacker"));
        player.Press("BuyHacker");
        Assert.Equal(2, buyHacker.count);
        click.clicks = 1000;
        for(int i = 0; i < 7; i++)
        {
            player.Press("BuyHacker");
        }
        Assert.False(Shown("Work"));
        player.Press("BuyHacker");
        Assert.True(Shown("Work") && Shown("Building"));
    }

    [Fact]
    public void WorkTurnsHundredClicksIntoADollar()
    {
        HireTenHackers();
        Click click = Script<Click>("Click");
        // At 100 clicks a dollar, 150 leave 50, too few for another, so Work grays and the second
        // press changes nothing.
        click.clicks = 150;
        player.Press("Work");
        Assert.Equal(1, Script<Work>("Work").money);
        Assert.Equal("1$", Script<Text>("MoneyCounter").text);
        Assert.True(Gray("Work"));
        player.Press("Work");
        Assert.Equal(1, Script<Work>("Work").money);
        Assert.Equal(50, click.clicks, 0);
    }

    [Fact]
    public void BuildingStagesRaiseClicksPerClickAndEndTheGame()
    {
        HireTenHackers();
        Building building = Script<Building>("Building");
        Work work = Script<Work>("Work");
        Click click = Script<Click>("Click");
        player.Press("Building");
        Assert.Equal(1, building.stage);
        work.money = 5;
        player.Press("Building");
        Assert.Equal(2, click.clicksPerClick);
        Assert.True(Shown("ClicksPerClick"));
        for(int i = 0; i < 4; i++)
        {
            player.Press("Building");
        }
        Assert.Equal(3, building.stage);
        Assert.False(Shown("BuySnacks") || Shown("Giveaway"));
        // Progress 10 passes the stage 3 goal of 9 and carries 1 into stage 4.
        building.progress = 10;
        player.Frame();
        Assert.Equal(new[] { 4f, 1, 16, 7 }, new[] { building.stage, building.progress, building.goal, click.clicksPerClick });
        Assert.True(Shown("BuySnacks") && Shown("Giveaway"));
        building.progress = 16 + 25 + 36;
        player.Frame();
        Assert.Equal(7, building.stage);
        Assert.Equal("hacker cursor", Cursor.texture.name);
        // 48 plus one paid press reach the stage 7 goal of 49, and the end scene loads by the end
        // of that frame.
        building.progress = 48;
        work.money = 1;
        player.Press("Building");
        Assert.NotNull(player.Find("End"));
    }

    [Fact]
    public void SnacksRaiseTheHackersMultiplier()
    {
        ReachStage4();
        Work work = Script<Work>("Work");
        work.money = 25;
        player.Press("BuySnacks");
        Assert.Equal(15, work.money);
        Assert.Equal(12, Script<BuySnacks>("BuySnacks").cost);
        Script<Click>("Click").clicks = 0;
        player.Wait(10);
        // Ten hackers now give 2 clicks per second, twice what ten at 0.1 each would give.
        Assert.Equal(20, Script<Click>("Click").clicks, 1);
        Assert.Equal("2 Clicks per Second", Script<Text>("ClicksPerSecond").text);
    }

    [Fact]
    public void GiveawaysCost10AndSometimesPay50()
    {
        ReachStage4();
        Work work = Script<Work>("Work");
        work.money = 9;
        player.Press("Giveaway");
        Assert.Equal(9, work.money);
        bool won = false, lost = false;
        // Outcomes are random, so up to 500 tries run until both a loss and a win have occurred.
        for(int i = 0; i < 500 && !(won && lost); i++)
        {
            work.money = 10;
            player.Press("Giveaway");
            Assert.Contains(work.money, new[] { 0f, 50f });
            lost |= work.money == 0;
            if(work.money == 50 && !won)
            {
                won = true;
                Assert.Equal("You won 50$", Script<Text>("Giveaway").text);
                // 594 frames keep the message; 12 more, 10.1 seconds in all, restore the normal
                // text.
                player.Wait(9.9f);
                Assert.Equal("You won 50$", Script<Text>("Giveaway").text);
                player.Wait(0.2f);
                Assert.StartsWith("Participate in a Giveaway", Script<Text>("Giveaway").text);
            }
        }
        Assert.True(won && lost);
    }

    [Fact]
    public void EndQuitsOnlyAfterOneAndAHalfSeconds()
    {
        HireTenHackers();
        Script<Building>("Building").progress = 1 + 4 + 9 + 16 + 25 + 36 + 49;
        player.Frame();
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        try
        {
            // 84 frames plus the press's own frame stay under 1.5 seconds; six more frames and a
            // second press pass it.
            player.Wait(1.4f);
            player.Press("End");
            Assert.False(quit);
            player.Wait(0.1f);
            player.Press("End");
            Assert.True(quit);
        }
        finally
        {
            // quitting is a static event, so the handler is removed even when an assertion fails.
            Application.quitting -= quitting;
        }
    }

    [Fact]
    public void CursorSetSetsTheCursorOnTheFirstFrame()
    {
        Assert.Equal("cursor", Cursor.texture.name);
    }
}
