/*
 * Plays the day script used for the Stage1 and Stage2 scenes from saved keys, as a later day loads
 * it. SaveDay wipes PlayerPrefs and writes a day's money, coffee and loyalty keys, and a test adds
 * any keys its case needs before Load runs Start on them. Tests then press handlers, pass frames
 * and set drawn fields. They check texts, shown objects, the keys nextday saves and the scene
 * asked for. Money is counted from the saved amount, 1000$ unless given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Stage1Tests : SceneTest
{
    // Starts a run anew from a later day's keys, as the day before saves them: money, coffee and
    // each loyalty.
    static void SaveDay(int day, int money = 1000)
    {
        // The keys are wiped first so that keys from an earlier case in the same test do not carry
        // over.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("CurrentDay", day);
        PlayerPrefs.SetInt("MoneyDay" + day, money);
        PlayerPrefs.SetInt("coffeeLeftDay" + day, 5);
        PlayerPrefs.SetString("coffeeKindDay" + day, "coffeeTheCheapest");
        // Each of these six visitors gets loyalty 2; a test sets one to 0 to take that visitor
        // out.
        foreach (string who in new[] { "Major", "Woman", "Clerk", "Bimba", "Wife", "Son" })
            PlayerPrefs.SetInt(who + "LoyaltyDay" + day, 2);
    }

    /// <summary>
    /// True when a visitor is speaking or an event window is open.
    /// </summary>
    bool SomeoneCame() => Text("Speech") != "" || Shown("eventWindow");

    // Serves three 3-in-1 to the visitor at the counter, answers and leaves the cup untouched
    // until it times out.
    void ServeAndLetTheCupWait()
    {
        Click();
        Press("ThreeInOne ThreeInOne ThreeInOne done friendly");
        // 1.2 s lets the untouched cup time out.
        Wait(1.2f);
    }

    [Fact]
    public void A_later_day_starts_from_its_keys_and_its_message_holds_the_first_visitor()
    {
        SaveDay(5, 1234);
        // Milk in stock and coffee from SaveDay show their buttons; tea and cream have no keys and
        // stay hidden.
        PlayerPrefs.SetInt("milkLeftDay5", 2);
        Stage1 stage = Load<Stage1>();
        Assert.Equal("День 5", Text("DayNumberText"));
        Assert.True(Shown("CoffeeButton") && Shown("MilkButton"));
        Assert.False(Shown("TeaButton") || Shown("CreamButton"));
        Assert.True(Shown("Message"));
        Assert.Contains("10 раз", Text("MessageText"));
        // While the opening message is open, no one arrives, even after a second.
        Wait(1);
        Assert.False(SomeoneCame());

        stage.CloseMessage();
        Assert.False(Shown("Message"));
        Assert.True(SomeoneCame());
        stage.account();
        // Nothing has been earned yet, so the total is the saved 1234$.
        Assert.Equal("Итого: 1234$", Text("Total"));
    }

    [Fact]
    public void A_day_without_clientele_or_past_day_25_ends_the_game()
    {
        SaveDay(3);
        PlayerPrefs.SetInt("ScaredBoyDay3", 1);
        PlayerPrefs.SetInt("MajorLoyaltyDay3", 0);
        PlayerPrefs.SetInt("WomanAddictionDay3", 8);
        PlayerPrefs.SetInt("ClerkLoyaltyDay3", 0);
        // Day 3 with the Boy scared, the Major and the Clerk at loyalty 0 and the Woman at
        // addiction 8 still has the Bimba, so no scene is asked.
        Load<Stage1>();
        Assert.Null(Asked);
        // Taking the Bimba out as well ends the game with NoClientsGameOver, even though the Wife
        // and the Son keep loyalty 2 from SaveDay.
        PlayerPrefs.SetInt("BimbaLoyaltyDay3", 0);
        Load<Stage1>();
        Assert.Equal("NoClientsGameOver", Asked);

        // Day 26 is past day 25, so loading asks for TimeOutGameOver.
        SaveDay(26);
        Load<Stage1>();
        Assert.Equal("TimeOutGameOver", Asked);
    }

    [Fact]
    public void Accepting_the_date_of_day_12_skips_to_the_next_day()
    {
        SaveDay(12);
        Stage1 stage = Load<Stage1>();
        // Day 12 opens with the date invitation. Accepting saves day 13 with the money unchanged
        // and asks for Stage1.
        Assert.StartsWith("Тебя пригласили на СВИДАНИЕ", Text("eventText"));
        stage.Option1();
        Assert.Equal(13, PlayerPrefs.GetInt("CurrentDay"));
        Assert.Equal(1000, PlayerPrefs.GetInt("MoneyDay13"));
        Assert.Equal("Stage1", Asked);
    }

    [Fact]
    public void Story_and_kindness_events_follow_the_choice()
    {
        SaveDay(12);
        Stage1 stage = Load<Stage1>();
        // Declining and then pressing OK lets a visitor in, and nextday saves NoRomanRouteDay13 as
        // 1.
        stage.Option2();
        stage.OK();
        Assert.True(SomeoneCame());
        stage.nextday();
        Assert.Equal(1, PlayerPrefs.GetInt("NoRomanRouteDay13"));

        SaveDay(18);
        // On day 18 the first option shows the flowers.
        Load<Stage1>().Option1();
        Assert.True(Shown("flowers"));

        SaveDay(3);
        // The kindness key brings the beggars' event. Its second option costs 300$ (1000 - 300 =
        // 700), and nextday saves the key as 0.
        PlayerPrefs.SetInt("kindnessDay3", 1);
        stage = Load<Stage1>();
        Assert.StartsWith("Вся твоя кофейня в толпе наглых оборванцев", Text("eventText"));
        stage.Option2();
        stage.account();
        Assert.Equal("Итого: 700$", Text("Total"));
        stage.nextday();
        Assert.Equal(0, PlayerPrefs.GetInt("kindnessDay4"));
    }

    [Fact]
    public void A_visit_that_is_an_event_after_an_event_shows_it_and_the_day_goes_on()
    {
        SaveDay(3);
        Load<Stage1>();
        // With event 4 drawn, pressing Option1 and OK makes the next arrival the beggars' event
        // window.
        Draw("eventID", 4);
        Press("Option1 OK");
        Assert.True(Shown("eventWindow"));
        Assert.StartsWith("Вся твоя кофейня в толпе наглых оборванцев", Text("eventText"));
        // Speech is cleared so that the check after Option2 and OK can pass only on a new visitor
        // or a new window.
        scene.Texts["Speech"].text = "";
        Press("Option2 OK");
        Assert.True(SomeoneCame());

        SaveDay(18);
        Load<Stage1>();
        Press("Option1 OK");
        Assert.True(SomeoneCame());
        // On day 18, the flowers event, once chosen, does not come straight back as the next
        // arrival.
        Assert.False(Shown("eventWindow") && Text("eventText").StartsWith("Тебе оставили цветы"));
    }

    [Fact]
    public void The_day_ends_in_the_shop_and_saves_the_next_day_for_its_stage()
    {
        SaveDay(3);
        // With nothing bought on day 3, day 4 is saved at stage 1 and Stage1 is asked for.
        Load<Stage1>().nextday();
        Assert.Equal(1, PlayerPrefs.GetInt("StageNumberDay4"));
        Assert.Equal("Stage1", Asked);

        SaveDay(3, 9000);
        Stage1 stage = Load<Stage1>();
        stage.account();
        Assert.Equal("Итого: 9000$", Text("Total"));
        stage.decorScreen();
        stage.chooseDecor();
        Assert.True(Shown("DecorEndTable"));
        // From 9000$, the decor leaves 4000$ and the 3000$ kettle leaves 1000$; a second decor is
        // then refused.
        stage.buyDecor();
        stage.shop();
        Assert.Equal("4000$", Text("MoneyTxt"));
        Assert.Equal("Чайник - 3000$", Text("ProductInfo"));
        stage.Buy();
        Assert.Equal("1000$", Text("MoneyTxt"));
        stage.buyDecor();
        Assert.True(Shown("BuyError"));
        stage.tasks();
        Assert.Equal("Купить чайник(ВЫПОЛНЕНО)", Text("Task1"));
        Assert.Equal("Обновить интерьер(ВЫПОЛНЕНО)", Text("Task2"));

        stage.nextday();
        // With both tasks done, day 4 gets the money left, coffee down from 5 to 4, the kettle and
        // decor flags, stage 2 and a request for Stage2.
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentDay"));
        Assert.Equal(1000, PlayerPrefs.GetInt("MoneyDay4"));
        Assert.Equal(4, PlayerPrefs.GetInt("coffeeLeftDay4"));
        Assert.Equal(1, PlayerPrefs.GetInt("kettleBoughtDay4"));
        Assert.Equal(1, PlayerPrefs.GetInt("decorBoughtDay4"));
        Assert.Equal(2, PlayerPrefs.GetInt("StageNumberDay4"));
        Assert.Equal("Stage2", Asked);
        // Reloaded on day 4, the end table shows the decor sprite.
        Load<Stage1>();
        Assert.Equal("decor", Sprite("EndTable"));
    }

    [Fact]
    public void The_streak_story_days_and_lingering_visitors_hold()
    {
        // Days without a dose add up across the days; five bring the warning, eight the firing.
        SaveDay(6);
        // This key is set after SaveDay, which would wipe it. 4 plus day 6 makes five, so day 7
        // opens with the warning.
        PlayerPrefs.SetInt("dayswithoutaddicted", 4);
        Load<Stage1>().nextday();
        Load<Stage1>();
        Assert.Contains("Ты плохо справляешься.", Text("MessageText"));
        // Days 7, 8 and 9 bring the count to eight, so loading day 10 asks for FiredGameOver.
        for (int day = 7; day < 10; day++)
            Load<Stage1>().nextday();
        Load<Stage1>();
        Assert.Equal("FiredGameOver", Asked);

        // Day 14 shows the photos, and someone comes at once.
        SaveDay(14);
        Load<Stage1>();
        Assert.True(Shown("photos"));
        Assert.True(SomeoneCame());

        SaveDay(24);
        // Day 24 brings the second date, and accepting asks for DateCutscene.
        Stage1 stage = Load<Stage1>();
        Assert.StartsWith("Тебя опять пригласили на СВИДАНИЕ", Text("eventText"));
        stage.Option1();
        Assert.Equal("DateCutscene", Asked);

        // The second visitor lingers after the cup as the first did.
        SaveDay(3);
        // Reloads until, after the first visitor's cup has timed out and 1.5 s more have passed, a
        // second visitor stands at the counter with no event.
        LoadUntil<Stage1>(s =>
        {
            Wait(0.1f);
            ServeAndLetTheCupWait();
            Wait(1.5f);
        }, () => Shown("speechBubble") && !Shown("eventWindow"));
        ServeAndLetTheCupWait();
        // The second cup times out too. 0.5 s later no one has come yet, and within a second more
        // someone has.
        Assert.False(Shown("Cup"));
        Wait(0.5f);
        Assert.False(Shown("speechBubble") || Shown("eventWindow"));
        Wait(1);
        Assert.True(Shown("speechBubble") || Shown("eventWindow"));
    }

    [Fact]
    public void A_day_two_order_cooked_right_pays_100_more_than_cooked_wrong()
    {
        // Three coffees are right for these orders, and three 3-in-1 are wrong.
        string[] strong = { "Сделай, что-то ужасно горькое, люблю трудности", "Ч-что-то крепкое, да…", "Кофе", "Самое крепкое, что у вас есть" };
        foreach ((string drink, string earned) in new[] { ("Coffee Coffee Coffee", "Заработано: 100$"), ("ThreeInOne ThreeInOne ThreeInOne", "Заработано: 0$") })
        {
            SaveDay(2);
            // One frame lets the visitor in, and the scene is reloaded until the order is one of
            // the strong ones.
            LoadUntil<Stage1>(stage => Wait(0.1f), () => Array.IndexOf(strong, Text("Speech")) >= 0);
            Click();
            Assert.True(Shown("CookScreen"));
            // Three coffees earn 100$, three 3-in-1 earn nothing, and the answer is offered either
            // way.
            Press(drink + " done account");
            Assert.Equal(earned, Text("Earned"));
            Assert.True(Shown("Answer"));
        }
    }

    [Theory]
    [InlineData("OnlyThreeInOne", "ThreeInOne ThreeInOne ThreeInOne", "ThreeInOne ThreeInOne Coffee")]
    [InlineData("LatteAndCheesecake", "Coffee Milk Milk", "Coffee Coffee Milk")]
    [InlineData("Bitter", "Tea Coffee Milk", "Coffee Milk Milk")]
    [InlineData("\u0421appuccino", "Coffee Coffee Milk", "Coffee Milk Milk")]
    [InlineData("SweetTea", "Tea Milk Milk", "Tea Tea Milk")]
    [InlineData("AnyTea", "Tea Coffee Coffee", "Coffee Coffee Coffee")]
    [InlineData("Anything", "Milk Milk Milk", null)]
    [InlineData("TeaWithMilkAndCheesecake", "Tea Milk Milk", "Tea Cream Cream")]
    [InlineData("TeaWithCreamAndCupcake", "Tea Cream Cream", "Tea Milk Milk")]
    [InlineData("AnyCoffee", "Coffee Milk Milk", "Tea Milk Milk")]
    [InlineData("AnyTeaAndCheesecake", "Tea Tea Tea", "Coffee Coffee Coffee")]
    [InlineData("Raf", "Coffee Cream Cream", "Coffee Coffee Cream")]
    [InlineData("TheMostBitter", "Coffee Tea Coffee", "Coffee Coffee Milk")]
    [InlineData("TeaWithMilkOrCreamAndCupcake", "Tea Cream Tea", "Tea Tea Tea")]
    [InlineData("LightTea", "Tea Milk Milk", "Tea Coffee Milk")]
    [InlineData("UnusualAndNotBitter", "ThreeInOne ThreeInOne ThreeInOne", "ThreeInOne ThreeInOne Milk")]
    [InlineData("OnlyMilk", "Milk Milk Milk", "Milk Milk Cream")]
    [InlineData("VerySweetTea", "Tea Cream Milk", "Tea Milk Milk")]
    [InlineData("Beatiful", "Tea Milk Milk", "Coffee Milk Milk")]
    public void Done_grades_the_drink_against_the_order(string order, string right, string wrong)
    {
        SaveDay(3);
        Load<Stage1>();
        // Each row grades a right drink and then a wrong one against the same order, and null
        // skips the wrong one. The total stays 1100$ after both: 1000$ + 100$ for the right drink
        // + 0$ for the wrong.
        foreach (string drink in new[] { right, wrong })
        {
            if (drink == null)
                continue;
            // The order is set again before each drink, so both are graded against it.
            Draw("ordered", order);
            Press(drink + " done account");
            Assert.Equal("Итого: 1100$", Text("Total"));
        }
    }

    [Fact]
    public void A_dessert_pays_200_only_when_the_order_asked_for_it()
    {
        SaveDay(3);
        PlayerPrefs.SetInt("cupcakeLeftDay3", 2);
        PlayerPrefs.SetInt("cheesecakeLeftDay3", 2);
        Load<Stage1>();
        // Two of each dessert in stock show both images.
        Assert.True(Shown("cupcakeImage") && Shown("cheesecakeImage"));
        Draw("ordered", "TeaWithCreamAndCupcake");
        // An order with a cupcake shows the dessert buttons after done, and the answer only after
        // a dessert is picked.
        Press("Tea Cream Cream done");
        Assert.True(Shown("cupcakeButton") && Shown("cheesecakeButton"));
        Assert.False(Shown("Answer"));
        // With the wrong dessert, the total is 1000$ + 100$ for the drink, with nothing for the
        // cheesecake.
        Press("Cheesecake account");
        Assert.True(Shown("Answer"));
        Assert.Equal("Итого: 1100$", Text("Total"));

        Draw("ordered", "TeaWithCreamAndCupcake");
        Press("Tea Cream Cream done Cupcake account");
        // The right dessert adds 200$ on top of the drink: 1100 + 100 + 200 = 1400.
        Assert.Equal("Итого: 1400$", Text("Total"));
        Draw("ordered", "AnyTea");
        Press("Tea Tea Tea done Cupcake account");
        // A cupcake with an order that asked for none adds nothing: 1400 + 100 = 1500.
        Assert.Equal("Итого: 1500$", Text("Total"));
    }

    [Theory]
    [InlineData("coffeeTheCheapest", 300)]
    [InlineData("coffeeTolerable", 330)]
    [InlineData("coffeeMid", 360)]
    [InlineData("coffeeExpensive", 390)]
    public void A_tip_grows_with_the_coffee_grade(string coffee, int tip)
    {
        // Each coffee grade up adds 30$ to the Major's tip for a flirt, starting from 300$ for the
        // cheapest.
        SaveDay(3);
        PlayerPrefs.SetString("coffeeKindDay3", coffee);
        Load<Stage1>();
        Draw("orderer", "Major");
        // No drink is cooked; the reply alone brings the tip.
        Press("flirt account");
        Assert.Equal("Чаевые: " + tip + "$", Text("Tips"));
    }

    [Fact]
    public void Doses_count_from_the_day_start_and_the_pair_at_eight_wins()
    {
        SaveDay(14);
        // With warnings at 4, the second dose of the Major in the shift brings the firing message
        // instead of a warning.
        PlayerPrefs.SetInt("warnings", 4);
        PlayerPrefs.SetInt("MajorAddictionDay14", 3);
        PlayerPrefs.SetInt("WifeAddictionDay14", 7);
        PlayerPrefs.SetInt("SonAddictionDay14", 7);
        void Dose(string who)
        {
            Draw("orderer", who);
            Press("ThreeInOne ThreeInOne ThreeInOne done friendly cup");
        }
        Stage1 stage = Load<Stage1>();
        Dose("Major");
        Assert.False(Shown("Message"));
        Dose("Major");
        Assert.EndsWith("вы снимаетесь с этой миссии.", Text("MessageText"));
        stage.CloseMessage();
        Assert.Equal("FiredGameOver", Asked);

        Load<Stage1>();
        // The Wife and the Son start at 7. One dose takes the Wife to 8 with no scene asked, and
        // the Son's dose brings the pair to 8, which asks for VictoryCutscene with no message.
        Dose("Wife");
        Assert.Null(Asked);
        Dose("Son");
        Assert.Equal("VictoryCutscene", Asked);
        Assert.False(Shown("Message"));

        // A warning closed while the dosed visitor is still on the way out lets the next one in at
        // the exit.
        SaveDay(3);
        stage = Load<Stage1>();
        // A frame and a click bring the first visitor to the cook screen before the next visitor
        // is fixed.
        Wait(0.1f);
        Click();
        Draw("clientNames", new List<string> { "Clerk" });
        Dose("Major");
        Dose("Major");
        stage.CloseMessage();
        Assert.Equal("MajorAddiction1", Sprite("clientObj"));
        Wait(3);
        Assert.Equal("Clerk", Sprite("clientObj"));
        Assert.True(Shown("speechBubble"));
    }

    [Fact]
    public void Every_visitor_event_and_order_can_be_drawn()
    {
        SaveDay(3);
        // Each search only loads the scene, running Start, and checks the first arrival; LoadUntil
        // fails after 2000 tries.
        LoadUntil<Stage1>(stage => { }, () => Sprite("clientObj") == "TiredGirl");
        LoadUntil<Stage1>(stage => { }, () => Text("eventText").StartsWith("У тебя просит помощи нищая"));
        LoadUntil<Stage1>(stage => { }, () => Text("Speech") == "Хммм… можно что-то приятное, как эта кофейня?");
        LoadUntil<Stage1>(stage => { }, () => Text("Speech") == "Чай со сливками и кексом");
        LoadUntil<Stage1>(stage => { }, () => Text("Speech") == "Что-то успокаивающее и кекс");
        // Day 14 is used for the Son and for this order.
        SaveDay(14);
        LoadUntil<Stage1>(stage => { }, () => Sprite("clientObj") == "Son");
        LoadUntil<Stage1>(stage => { }, () => Text("Speech") == "Просто молока");
    }
}
