/*
 * Plays the first day's script through the SceneTest helpers and checks what the player would see:
 * shown objects, texts, sprites, the PlayerPrefs saved and the scene asked for. Each test loads a
 * fresh scene. Visitors, orders and events are drawn at random, so a test either reloads with
 * LoadUntil until the wanted case comes or sets the drawn field with Draw. Handlers are called
 * directly or by name with Press, and time passes in 0.1 s frames. The totals checked start from
 * 5000$.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Day1Tests : SceneTest
{
    // Takes the order of the visitor walking in and serves three 3-in-1.
    void Cook()
    {
        // One frame lets the visitor walk in before the click that opens the cook screen.
        Wait(0.1f);
        Click();
        Press("ThreeInOne ThreeInOne ThreeInOne done");
    }

    [Fact]
    public void A_visitor_is_served_dosed_and_followed_by_the_next()
    {
        // Reloads until closing the opening message leaves no event window, so that the first
        // arrival is a visitor.
        Day1 day = LoadUntil<Day1>(d => d.CloseMessage(), () => !Shown("eventWindow"));
        Wait(0.1f);
        Assert.True(Shown("speechBubble"));
        // A click while the settings menu is shown must not open the cook screen, while the same
        // click with the menu hidden must.
        scene.Objects["settingsMenu"].SetActive(true);
        Click();
        Assert.False(Shown("CookScreen"));
        scene.Objects["settingsMenu"].SetActive(false);
        Click();
        Assert.True(Shown("CookScreen"));

        Press("ThreeInOne ThreeInOne ThreeInOne done");
        Assert.True(Shown("Answer"));
        // Only flirting distracts the Boy; every other reply distracts the rest.
        Press(Text("Speech") == "Кофе, пожалуйста" ? "flirt cup" : "agression cup");
        Assert.EndsWith("Addiction1", Sprite("clientObj"));
        Assert.Null(Asked);

        // Four seconds (40 frames) are enough for the served visitor to leave and for the next
        // visitor or an event to come.
        Wait(4);
        Assert.True(Shown("speechBubble") || Shown("eventWindow"));
        day.account();
        // 5050$ is the 5000$ start plus 50$ for the one 3-in-1 visit; six such visits below earn
        // 300$.
        Assert.Equal("Итого: 5050$", Text("Total"));
    }

    [Fact]
    public void An_event_option_and_OK_change_the_money_and_bring_a_visitor()
    {
        Day1 day = LoadUntil<Day1>(d => d.CloseMessage(), () => Text("eventText").StartsWith("У тебя просит помощи нищая"));
        day.Option1();
        Assert.Equal("Ты добрый человек.", Text("eventText"));
        Assert.True(Shown("OKbutton"));
        Assert.False(Shown("Options"));
        day.OK();
        Assert.False(Shown("eventWindow"));
        Assert.NotEqual("", Text("Speech"));
        day.account();
        // 4800$ is the 5000$ start less 200$ for that option.
        Assert.Equal("Итого: 4800$", Text("Total"));
    }

    [Fact]
    public void The_day_ends_after_six_visitors_and_saves_day_two()
    {
        Day1 day = LoadUntil<Day1>(d =>
        {
            d.CloseMessage();
            // The loop makes at most six visits and stops early if an event window comes;
            // LoadUntil then retries the whole day until the decor screen shows.
            for (int visit = 0; visit < 6 && !Shown("eventWindow"); visit++)
            {
                Cook();
                d.agression();
                Wait(3);
            }
        }, () => Shown("DecorScreen"));
        Assert.False(Shown("ClientScreen"));

        day.account();
        // Six visits at 50$ each, with no tips and nothing spent, give 5000$ + 300$ = 5300$.
        Assert.Equal("Заработано: 300$", Text("Earned"));
        Assert.Equal("Чаевые: 0$", Text("Tips"));
        Assert.Equal("Потрачено: 0$", Text("Lost"));
        Assert.Equal("Итого: 5300$", Text("Total"));
        day.shop();
        Assert.Equal("Кофемашина - 4000$", Text("ProductInfo"));
        // Buying the 4000$ machine and then the next product leaves 1200$, so that product costs
        // 100$: 5300 - 4000 - 100 = 1200.
        day.Buy();
        day.nextproduct();
        day.Buy();
        Assert.Equal("1200$", Text("MoneyTxt"));
        day.tasks();
        Assert.Equal("Купить кофемашину(ВЫПОЛНЕНО)", Text("Task1"));
        Assert.Equal("Купить любой кофе(ВЫПОЛНЕНО)", Text("Task2"));

        day.nextday();
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentDay"));
        Assert.Equal(1200, PlayerPrefs.GetInt("MoneyDay2"));
        Assert.Equal(5, PlayerPrefs.GetInt("coffeeLeftDay2"));
        Assert.Equal("coffeeTheCheapest", PlayerPrefs.GetString("coffeeKindDay2"));
        Assert.Equal(1, PlayerPrefs.GetInt("StageNumberDay2"));
        Assert.Equal("Stage1", Asked);
    }

    [Fact]
    public void Cooking_needs_exactly_three_ingredients()
    {
        Day1 day = Load<Day1>();
        // Two ingredients are too few for done, so the error shows and no answer is offered.
        Press("ThreeInOne ThreeInOne done");
        Assert.True(Shown("CookError"));
        Assert.False(Shown("Answer"));
        day.CloseError();
        Assert.False(Shown("CookError"));
        // The two added before the error are still in, so the second of these would be a fourth.
        // The error shows again and slot 3 stays hidden.
        Press("ThreeInOne ThreeInOne");
        Assert.True(Shown("CookError"));
        Assert.False(Shown("Ingredients[3]"));
    }

    [Fact]
    public void Dosing_is_caught_unless_distracted_and_warned_past_the_rules()
    {
        Day1 day = Load<Day1>();
        void Dose(string who, string reply)
        {
            Draw("orderer", who);
            Press("ThreeInOne ThreeInOne ThreeInOne done " + reply + " cup");
        }
        // The dosed Boy changes again after BoyTime and takes no part in the shift's count.
        Dose("Boy", "flirt");
        Assert.Equal("BoyAddiction1", Sprite("clientObj"));
        Wait(1.2f);
        Assert.Equal("BoyAddiction2", Sprite("clientObj"));

        Dose("Major", "flirt");
        // The first dose of the Major in a shift brings no message. The second brings a warning
        // with three left, and a dose of a third visitor, the Clerk, brings one with two left.
        Assert.False(Shown("Message"));
        Dose("Major", "flirt");
        Assert.EndsWith("два раза за смену. Осталось предупреждений: 3", Text("MessageText"));
        Dose("Clerk", "flirt");
        Assert.EndsWith("больше двух клиентов за смену. Осталось предупреждений: 2", Text("MessageText"));
        Dose("Clerk", "flirt");
        Dose("Clerk", "flirt");
        // Closing that message asks for no scene. The next dose brings the firing message, and
        // closing it asks for FiredGameOver.
        day.CloseMessage();
        Assert.Null(Asked);
        Dose("Clerk", "flirt");
        Assert.EndsWith("вы снимаетесь с этой миссии.", Text("MessageText"));
        day.CloseMessage();
        Assert.Equal("FiredGameOver", Asked);

        // A warning closed while the dosed visitor is still on the way out lets the next one in at
        // the exit.
        day = Load<Day1>();
        // Only the Clerk can come next, so the visitor after the Major is known.
        Draw("clientNames", new List<string> { "Clerk" });
        Dose("Major", "flirt");
        Dose("Major", "flirt");
        day.CloseMessage();
        Assert.Equal("MajorAddiction1", Sprite("clientObj"));
        Wait(3);
        Assert.Equal("Clerk", Sprite("clientObj"));
        Assert.True(Shown("speechBubble"));

        Load<Day1>();
        // A friendly reply does not distract the Boy, so the dose is caught at once.
        Dose("Boy", "friendly");
        Assert.Equal("CaughtGameOver", Asked);
    }

    [Fact]
    public void An_untouched_cup_times_out_and_the_visitor_leaves()
    {
        Load<Day1>();
        Draw("orderer", "Clerk");
        // The order is served with a reply but no cup press, so the cup is left to time out.
        Press("ThreeInOne ThreeInOne ThreeInOne done friendly");
        Wait(1.2f);
        Assert.False(Shown("Cup"));
        Wait(1.2f);
        Assert.True(Text("Speech") != "" || Shown("eventWindow"));
    }

    [Fact]
    public void The_shop_refuses_the_next_day_and_short_money_and_wraps_round()
    {
        Day1 day = Load<Day1>();
        // Before the shop, nextday shows its error and asks for no scene.
        day.nextday();
        Assert.True(Shown("NDError"));
        Assert.Null(Asked);

        day.account();
        day.shop();
        // Going back from the first product wraps round to the cream at the end.
        day.prevproduct();
        Assert.Equal("Сливки - 100$(на три дня)", Text("ProductInfo"));
        Assert.Equal("cream", Sprite("CurrentProduct"));
        day.nextproduct();
        Assert.Equal("Кофемашина - 4000$", Text("ProductInfo"));
        day.Buy();
        // The machine takes 4000$ of the 5000$. The second buy is refused and the money stays at
        // 1000$.
        day.Buy();
        Assert.True(Shown("BuyError"));
        Assert.Equal("1000$", Text("MoneyTxt"));

        // Three bribes paid past the money left.
        Draw("eventID", 1);
        Press("Option1 Option1 Option1");
        Wait(0.1f);
        Assert.Equal("NoMoneyGameOver", Asked);
    }
}
