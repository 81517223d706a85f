/*
 * Checks the menu calendar, the restart screen and the prototype scene, each loaded fresh through
 * SceneTest. The calendar tests set the save keys first, then check which day marks show, the
 * preview texts and the scene StartDay asks for. The prototype test plays one visit from the first
 * click to the end screen.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void Calendar_marks_the_saved_day_and_previews_and_starts_the_picked_day()
    {
        PlayerPrefs.SetInt("CurrentDay", 3);
        PlayerPrefs.SetInt("MoneyDay3", 1234);
        PlayerPrefs.SetInt("StageNumberDay3", 2);
        Calendar calendar = Load<Calendar>();
        // With day 3 saved, days 1 and 2 at indexes 0 and 1 are marked finished, and index 2 marks
        // the current day.
        Assert.True(Shown("finishedDays[0]") && Shown("finishedDays[1]") && Shown("currentDays[2]"));
        Assert.False(Shown("finishedDays[2]") || Shown("currentDays[1]"));

        calendar.selectday(3);
        Assert.Equal("День 3", Text("DayNum"));
        Assert.Equal("1234$", Text("Money"));
        Assert.True(Shown("preview") && Shown("ClosePreviewButton"));
        calendar.Close();
        Assert.False(Shown("preview") || Shown("ClosePreviewButton"));

        // StartDay asks for Stage plus the picked day's saved stage number, here Stage2.
        calendar.StartDay();
        Assert.Equal("Stage2", Asked);
        calendar.selectday(1);
        // Day 1 has no money key and shows 5000$. Starting it asks for Day1 and saves 1 as the
        // current day.
        Assert.Equal("5000$", Text("Money"));
        calendar.StartDay();
        Assert.Equal("Day1", Asked);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentDay"));
    }

    [Fact]
    public void Calendar_starts_a_first_launch_at_day_one()
    {
        // With no keys saved, day one is marked current and not finished.
        Load<Calendar>();
        Assert.True(Shown("currentDays[0]"));
        Assert.False(Shown("finishedDays[0]"));
    }

    [Fact]
    public void Restart_goes_back_to_the_menu()
    {
        Load<Restart>().Restart1();
        Assert.Equal("Menu", Asked);
    }

    [Fact]
    public void Prototype_plays_one_visit_to_the_end_screen()
    {
        Prototype prototype = Load<Prototype>();
        Click();
        Assert.True(Shown("speechBubble"));
        Assert.False(Shown("CookScreen"));
        Click();
        Assert.True(Shown("CookScreen"));
        Assert.False(Shown("speechBubble"));

        // done with an empty cup offers no answer.
        prototype.done();
        Assert.False(Shown("Answer"));
        prototype.coffee();
        // One coffee fills ingredient slot 0 and two bars.
        Assert.True(Shown("Ingredients[0]") && Shown("Bars[0]") && Shown("Bars[1]"));
        prototype.clear();
        Assert.False(Shown("Ingredients[0]") || Shown("Bars[1]"));
        prototype.coffee();
        prototype.done();
        Assert.True(Shown("Answer") && Shown("ClientScreen"));
        Assert.False(Shown("CookScreen"));

        prototype.answer();
        Wait(0.1f);
        Assert.True(Shown("EndScreen"));
        Assert.False(Shown("ClientScreen"));
    }
}
