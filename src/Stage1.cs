/*
 * Runs one in-game day of the café: Start reads that day's saved state from PlayerPrefs keys
 * ending in the day number, builds the pool of possible clients, sets the tip bonus and either
 * shows a story message or spawns the first client. Client picks a random client or event, up to a
 * random cap, and Update walks the client in along the targets. A click or Space opens the cooking
 * screen, and done scores the three chosen ingredients against the order. A pastry step or the
 * reply panel follows, and cup then raises the client's addiction or ends the game, after which
 * Update walks the client out and spawns the next one. Once the cap is reached the decor, shop,
 * tasks and account screens take over, and nextday writes every value under the next day's keys
 * and reloads a stage scene. The flags entering, leaving, order, noattention and specialmessage,
 * together with whether Message is active, gate one another, so each step depends on the one
 * before it having set them.
 */
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// Holds every scene reference and all of the day's state in one MonoBehaviour. The Inspector fills
/// the serialized fields, and the public parameterless methods are the entry points called from
/// outside the class.
/// </summary>
public class Stage1 : MonoBehaviour
{
    /// <summary>
    /// Index into targets for the walk. Entering starts at 1 and ends when it reaches 2; leaving
    /// heads for targets[2] until the index reaches 3, then it is reset to 1 and the client jumps
    /// back to targets[0].
    /// </summary>
    int targnum = 1;
    /// <summary>
    /// The client's on-screen object. Its Image sprite is swapped for each client, addiction stage
    /// and reply, and Update moves its transform between the targets.
    /// </summary>
    [SerializeField]
    GameObject clientObj;
    /// <summary>
    /// Shown when the client reaches the counter. Update hides it again on the click that opens
    /// cooking.
    /// </summary>
    [SerializeField]
    GameObject speechBubble;
    /// <summary>
    /// Needs at least three entries: index 0 is the spawn point, 1 is the counter and 2 is the
    /// exit.
    /// </summary>
    [SerializeField]
    GameObject[] targets;
    /// <summary>
    /// Panel of reply choices shown after serving. done, Cupcake and Cheesecake open it; flirt,
    /// friendly and agression close it.
    /// </summary>
    [SerializeField]
    GameObject Answer;
    /// <summary>
    /// The flirt choice inside Answer. It is hidden for Woman, Bimba, TiredGirl, Wife and Son, so
    /// only Major, Boy and Clerk can be flirted with.
    /// </summary>
    [SerializeField]
    GameObject Flirt;
    [SerializeField]
    GameObject ClientScreen;
    [SerializeField]
    GameObject CookScreen;
    [SerializeField]
    GameObject DecorScreen;
    [SerializeField]
    GameObject ShopScreen;
    [SerializeField]
    GameObject TasksScreen;
    /// <summary>
    /// Three slot images, indexed by ingrnum from 0 to 2, showing the ingredients picked so far.
    /// </summary>
    [SerializeField]
    GameObject[] Ingredients;
    /// <summary>
    /// Stat bars are lit from index 0 upward by the ingredient methods. Three Cream presses light
    /// six sweet bars, so this array needs at least six elements.
    /// </summary>
    [SerializeField]
    GameObject[] SweetBars;
    /// <summary>
    /// Coffee and Tea each light two energy bars, so three of them need six elements.
    /// </summary>
    [SerializeField]
    GameObject[] EnergyBars;
    /// <summary>
    /// Tea and Cream add two beauty bars each and Milk adds one, so up to six are lit.
    /// </summary>
    [SerializeField]
    GameObject[] BeautyBars;
    /// <summary>
    /// Only ThreeInOne lights an exotic bar, one per press, so at most three are lit.
    /// </summary>
    [SerializeField]
    GameObject[] ExoticBars;
    /// <summary>
    /// The ingredient buttons start hidden and are shown only in Start when that ingredient's stock
    /// counter is above zero, so stock bought today becomes usable from the next day on.
    /// </summary>
    [SerializeField]
    GameObject CoffeeButton;
    [SerializeField]
    GameObject TeaButton;
    [SerializeField]
    GameObject MilkButton;
    [SerializeField]
    GameObject CreamButton;
    [SerializeField]
    TMP_Text MoneyTxt;
    /// <summary>
    /// Account panel; account fills its four text fields.
    /// </summary>
    [SerializeField]
    GameObject Account;
    [SerializeField]
    TMP_Text Earned;
    [SerializeField]
    TMP_Text Tips;
    [SerializeField]
    TMP_Text Lost;
    [SerializeField]
    TMP_Text Total;
    [SerializeField]
    TMP_Text ProductInfo;
    [SerializeField]
    TMP_Text Task1;
    [SerializeField]
    TMP_Text Task2;
    [SerializeField]
    TMP_Text Speech;
    /// <summary>
    /// Hidden by selectproduct when the shown item is already owned, and by Buy right after a
    /// purchase.
    /// </summary>
    [SerializeField]
    GameObject BuyButton;
    [SerializeField]
    GameObject BuyDecorButton;
    /// <summary>
    /// World units per second for the client walk, multiplied by Time.deltaTime in Update.
    /// </summary>
    [SerializeField]
    private float AnimSpeed;
    /// <summary>
    /// Seconds the cup may stay on screen before the client leaves by themselves without being
    /// served.
    /// </summary>
    [SerializeField]
    private float NoAttentionTime;
    /// <summary>
    /// Seconds the day-number banner stays up after the scene starts.
    /// </summary>
    [SerializeField]
    private float DayNumTime;
    /// <summary>
    /// Seconds between the two addicted-boy stages, and again before he starts leaving.
    /// </summary>
    [SerializeField]
    private float BoyTime;
    /// <summary>
    /// Seconds a served client waits at the counter before walking to the exit.
    /// </summary>
    [SerializeField]
    private float WaitingTime;
    bool entering = false;
    bool leaving = false;
    /// <summary>
    /// Name of the current client as taken from clientNames, or "Event". Order generation, scoring,
    /// replies and cup all branch on it.
    /// </summary>
    string orderer = "";
    /// <summary>
    /// True while a client stands at the counter waiting for the click that opens cooking.
    /// </summary>
    bool order = false;
    /// <summary>
    /// Set once the boy is frightened away or addicted. nextday saves it, and the next Start
    /// removes "Boy" from the pool.
    /// </summary>
    bool scaredboy = false;
    /// <summary>
    /// Order code set in Client and matched in done. It is separate from the displayed label in
    /// Ordered.
    /// </summary>
    string ordered = "";
    /// <summary>
    /// Number of ingredients chosen so far (0 to 3); it is also the next free slot in cooked and
    /// Ingredients.
    /// </summary>
    int ingrnum = 0;
    /// <summary>
    /// Lit-bar counters. done reads sweet, energy, beauty and exotic totals from them before clear
    /// resets them to zero.
    /// </summary>
    int sweetbarnum = 0;
    int energybarnum = 0;
    int beautybarnum = 0;
    int exoticbarnum = 0;
    [SerializeField]
    GameObject eventWindow;
    [SerializeField]
    TMP_Text eventText;
    [SerializeField]
    GameObject OKbutton;
    [SerializeField]
    GameObject Options;
    /// <summary>
    /// Serving cup shown after a reply. Clicking it calls cup, and Update hides it once
    /// NoAttentionTime runs out.
    /// </summary>
    [SerializeField]
    GameObject Cup;
    [SerializeField]
    GameObject NDError;
    [SerializeField]
    GameObject BuyError;
    [SerializeField]
    GameObject CookError;
    /// <summary>
    /// Category panels for the shop carousel. selectproduct shows the one matching the selected
    /// item and hides the one shown before.
    /// </summary>
    [SerializeField]
    GameObject ShopShowcase;
    [SerializeField]
    GameObject ShopIngredients;
    [SerializeField]
    GameObject ShopEquipment;
    [SerializeField]
    GameObject CurrentProduct;
    [SerializeField]
    GameObject PrevProduct;
    [SerializeField]
    GameObject NextProduct;
    /// <summary>
    /// While this is open, Update ignores the click that would open cooking.
    /// </summary>
    [SerializeField]
    GameObject settingsMenu;
    [SerializeField]
    GameObject MusicManager;
    /// <summary>
    /// Its Image gets the decor sprite in Start once decor has been bought.
    /// </summary>
    [SerializeField]
    GameObject EndTable;
    [SerializeField]
    GameObject DecorEndTable;
    /// <summary>
    /// Informant message panel. While it is active, Update and Client hold back the next client,
    /// and CloseMessage spawns one instead.
    /// </summary>
    [SerializeField]
    GameObject Message;
    /// <summary>
    /// Day 13 panel. CloseMessage hides it and shows photos.
    /// </summary>
    [SerializeField]
    GameObject SpecialMessage;
    [SerializeField]
    TMP_Text MessageText;
    [SerializeField]
    TMP_Text DayNumberText;
    /// <summary>
    /// Day banner; Update hides it after DayNumTime.
    /// </summary>
    [SerializeField]
    GameObject DayNumber;
    /// <summary>
    /// Stock images for the pastries, shown in Start when stock is above zero. The matching buttons
    /// appear only in done's pastry step.
    /// </summary>
    [SerializeField]
    GameObject cupcakeImage;
    [SerializeField]
    GameObject cupcakeButton;
    [SerializeField]
    GameObject cheesecakeImage;
    [SerializeField]
    GameObject cheesecakeButton;
    [SerializeField]
    GameObject ChooseDecorButton;

    /// <summary>
    /// Active means the day 18 flowers were kept, which stops further day 18 flower events in
    /// Client and RandomEvent.
    /// </summary>
    [SerializeField]
    GameObject flowers;
    [SerializeField]
    GameObject photos;

    /// <summary>
    /// Player-facing label of the current order, set alongside ordered.
    /// </summary>
    [SerializeField]
    TMP_Text Ordered;

    /// <summary>
    /// Source for one-shot sounds (bell, error, voices). MusicManager's source plays the looping
    /// clips instead.
    /// </summary>
    [SerializeField]
    GameObject SoundM;

    [SerializeField]
    AudioClip EndMusic;
    [SerializeField]
    AudioClip BGM;
    [SerializeField]
    AudioClip Bell;
    [SerializeField]
    AudioClip Error;
    [SerializeField]
    AudioClip voicemale1funny1;
    [SerializeField]
    AudioClip voicemale1neutral1;
    [SerializeField]
    AudioClip voicemale1question1;
    [SerializeField]
    AudioClip voicefemale1womanordering;
    [SerializeField]
    AudioClip voicefemale1tiredgirlordering;
    [SerializeField]
    AudioClip voicefemale1bimbaordering;
    [SerializeField]
    AudioClip voicefemale1bimbafriendly;
    [SerializeField]
    AudioClip voicefemale1laughing;
    [SerializeField]
    AudioClip voicemale2flirt1;
    [SerializeField]
    AudioClip voicemale2neutral1;
    [SerializeField]
    AudioClip voicemale2neutral2;
    [SerializeField]
    AudioClip voicemale2agression1;

    /// <summary>
    /// clientID indexes clientNames. eventID is chosen in RandomEvent and read later by Option1,
    /// Option2 and OK.
    /// </summary>
    int clientID, eventID;
    /// <summary>
    /// money is the live balance, tips the tips earned today, lostmoney today's spending and
    /// startmoney the balance loaded at Start. account derives gross earnings from these.
    /// </summary>
    int money, tips, lostmoney, startmoney;
    List<string> clientNames;
    List<string> productNames;
    /// <summary>
    /// Begins on "kettle" at index 0; nextproduct and prevproduct keep the name and the index in
    /// step through productNames.
    /// </summary>
    string selectedproduct = "kettle";
    int selectedproductID;
    /// <summary>
    /// noattention is set by a reply that lets the cup be used. cup checks it and clears it, and so
    /// does the cup timeout in Update.
    /// </summary>
    bool kettleBought, decorBought, noattention;
    /// <summary>
    /// Per-frame accumulators for the cup timeout, the boy stages, the exit wait and the day
    /// banner.
    /// </summary>
    float drugtimer, boytimer, waitingtimer, daynumtimer;
    /// <summary>
    /// Product names of the coffee and tea grade bought. Start maps them to tip multipliers, and
    /// nextday carries them to the next day.
    /// </summary>
    string coffeeKind = "", teaKind = "";
    /// <summary>
    /// Addiction counters. 0 shows the base sprite at spawn, 1 to 4 the first stage and 5 or more
    /// the second; at 8 or more the client is removed from the pool in Start.
    /// </summary>
    int MajorAddiction, ClerkAddiction, WomanAddiction, BimbaAddiction, WifeAddiction, SonAddiction, TiredGirlAddiction;
    /// <summary>
    /// These starting values are replaced in Start by the saved ones. A loyalty of 0 or less
    /// removes that client from the pool.
    /// </summary>
    int MajorLoyalty = 1, WomanLoyalty = 2, ClerkLoyalty = 1, BimbaLoyalty = 4, WifeLoyalty = 3, SonLoyalty = 2;
    /// <summary>
    /// Also replaced by the saved "CurrentDay" in Start.
    /// </summary>
    int currentday = 2;
    /// <summary>
    /// Set when the boy is given the cup; Update then runs his two-stage reaction and sends him
    /// out.
    /// </summary>
    bool BoyAddiction = false;
    /// <summary>
    /// 0 before the second sprite is shown and 1 after it, after which the next BoyTime ends the
    /// reaction.
    /// </summary>
    int boyReaction;
    /// <summary>
    /// Stock counters. Buy sets 6 for coffee and tea and 4 for the rest, and nextday saves one less
    /// each day, so after a coffee purchase the button appears on the next five days (5, 4, 3, 2,
    /// 1) and not on the sixth (0). Unbought stock keeps falling below zero, which also counts as
    /// none.
    /// </summary>
    int coffeeLeft, teaLeft, milkLeft, creamLeft, cupcakeLeft, cheesecakeLeft;
    /// <summary>
    /// n is the scratch order index. addictedcount counts today's addictions, warnings is the saved
    /// total of warnings, and dayswithoutaddicted is the saved streak of days without an addiction.
    /// </summary>
    int n, addictedcount, warnings, dayswithoutaddicted;
    /// <summary>
    /// The category panel currently shown in the shop; selectproduct hides it before choosing the
    /// next one.
    /// </summary>
    GameObject ShopCurrent;
    /// <summary>
    /// Tip multiplier built in Start from the coffee and tea grades; replies multiply their base
    /// tip by it.
    /// </summary>
    private float bonus = 1.0f;
    /// <summary>
    /// maxamountofclients is drawn in Start; amountofclients counts how many clients and events
    /// have been spawned today.
    /// </summary>
    int amountofclients = 0, maxamountofclients;
    /// <summary>
    /// currentError is the last error panel opened, for CloseError. currentScreen is the end-of-day
    /// panel that shop, tasks and decorScreen hide when switching.
    /// </summary>
    GameObject currentError, currentScreen;
    /// <summary>
    /// kindness forces the next spawn to be the beggar crowd event. NoRomanRoute turns off the
    /// story date days. option1 drives the two-step OK of event 2. The waiting flags mark an order
    /// that includes a pastry, and specialmessage marks the day 13 panel as open.
    /// </summary>
    bool kindness, NoRomanRoute, option1, waitingforcupcake, waitingforcheesecake, specialmessage;
    /// <summary>
    /// Sprite sets per client. Addiction1 and Addiction2 are the two addiction stages, and the
    /// combined names are the reply pose at each stage.
    /// </summary>
    [SerializeField]
    Sprite Major, MajorAgression, MajorAddiction1, MajorFFA1, MajorAgressionAddiction1, MajorAddiction2, MajorFFA2, MajorAgressionAddiction2;
    [SerializeField]
    Sprite Boy, BoyFlirt, BoyFriendly, BoyAgression, BoyAddiction1, BoyAddiction2;
    [SerializeField]
    Sprite Woman, WomanAddiction1, WomanAddiction2;
    [SerializeField]
    Sprite Clerk, ClerkFlirt, ClerkFriendly, ClerkAgression, ClerkAddiction1, ClerkFlirtAddiction1, ClerkFriendlyAddiction1, ClerkAgressionAddiction1, ClerkAddiction2, ClerkFlirtAddiction2, ClerkFriendlyAddiction2, ClerkAgressionAddiction2;
    [SerializeField]
    Sprite Bimba, BimbaFriendly, BimbaAgression, BimbaAddiction1, BimbaFriendlyAddiction1, BimbaAgressionAddiction1, BimbaAddiction2, BimbaFriendlyAddiction2, BimbaAgressionAddiction2;
    [SerializeField]
    Sprite TiredGirl, TiredGirlFriendlyAgression, TiredGirlAddiction1, TiredGirlAddiction2, TiredGirlFAA1, TiredGirlFAA2;
    [SerializeField]
    Sprite Wife, WifeFriendly, WifeAgression, WifeAddiction1, WifeFriendlyAddiction1, WifeAgressionAddiction1, WifeAddiction2, WifeFriendlyAddiction2, WifeAgressionAddiction2;
    [SerializeField]
    Sprite Son, SonFriendly, SonAgression, SonAddiction1, SonFriendlyAddiction1, SonAgressionAddiction1, SonAddiction2, SonFriendlyAddiction2, SonAgressionAddiction2;
    [SerializeField]
    Sprite coffeeTheCheapest, coffeeTolerable, coffeeMid, coffeeExpensive, milk, cream, kettle, cupcake, cheesecake, teaTheCheapest, teaTolerable, teaMid, teaExpensive;
    [SerializeField]
    Sprite threeInOneIngr, coffeeIngr, teaIngr, milkIngr, creamIngr, decor;

    /// <summary>
    /// Names of the three chosen ingredients in slot order. done counts matches in it and then
    /// blanks every slot.
    /// </summary>
    string[] cooked = new string[3] { "", "", "" };
    void Start()
    {
        // System.Random.Next excludes its upper bound, so each day has 4 or 5 spawns, events
        // included.
        maxamountofclients = new System.Random().Next(4, 6);
        // Every per-day key is a base name plus the day number, so on day 7 this reads
        // "MoneyDay7". nextday writes the same names under the following day, and a missing key
        // reads as 0 or an empty string.
        currentday = PlayerPrefs.GetInt("CurrentDay");
        money = PlayerPrefs.GetInt("MoneyDay" + currentday.ToString());
        // Kept fixed for the whole day so account can tell how much the balance changed.
        startmoney = PlayerPrefs.GetInt("MoneyDay" + currentday.ToString());
        scaredboy = (PlayerPrefs.GetInt("ScaredBoyDay" + currentday.ToString()) == 1);
        NoRomanRoute = (PlayerPrefs.GetInt("NoRomanRouteDay" + currentday.ToString()) == 1);
        coffeeLeft = PlayerPrefs.GetInt("coffeeLeftDay" + currentday.ToString());
        teaLeft = PlayerPrefs.GetInt("teaLeftDay" + currentday.ToString());
        coffeeKind = PlayerPrefs.GetString("coffeeKindDay" + currentday.ToString());
        teaKind = PlayerPrefs.GetString("teaKindDay" + currentday.ToString());
        milkLeft = PlayerPrefs.GetInt("milkLeftDay" + currentday.ToString());
        creamLeft = PlayerPrefs.GetInt("creamLeftDay" + currentday.ToString());
        cheesecakeLeft = PlayerPrefs.GetInt("cheesecakeLeftDay" + currentday.ToString());
        cupcakeLeft = PlayerPrefs.GetInt("cupcakeLeftDay" + currentday.ToString());
        kindness = (PlayerPrefs.GetInt("kindnessDay" + currentday.ToString()) == 1);
        kettleBought = (PlayerPrefs.GetInt("kettleBoughtDay" + currentday.ToString()) == 1);
        decorBought = (PlayerPrefs.GetInt("decorBoughtDay" + currentday.ToString()) == 1);
        MajorAddiction = PlayerPrefs.GetInt("MajorAddictionDay" + currentday.ToString());
        ClerkAddiction = PlayerPrefs.GetInt("ClerkAddictionDay" + currentday.ToString());
        WomanAddiction = PlayerPrefs.GetInt("WomanAddictionDay" + currentday.ToString());
        BimbaAddiction = PlayerPrefs.GetInt("BimbaAddictionDay" + currentday.ToString());
        WifeAddiction = PlayerPrefs.GetInt("WifeAddictionDay" + currentday.ToString()); ;
        SonAddiction = PlayerPrefs.GetInt("SonAddictionDay" + currentday.ToString());
        TiredGirlAddiction = PlayerPrefs.GetInt("TiredGirlAddictionDay" + currentday.ToString());
        MajorLoyalty = PlayerPrefs.GetInt("MajorLoyaltyDay" + currentday.ToString());
        WomanLoyalty = PlayerPrefs.GetInt("WomanLoyaltyDay" + currentday.ToString());
        ClerkLoyalty = PlayerPrefs.GetInt("ClerkLoyaltyDay" + currentday.ToString());
        BimbaLoyalty = PlayerPrefs.GetInt("BimbaLoyaltyDay" + currentday.ToString());
        WifeLoyalty = PlayerPrefs.GetInt("WifeLoyaltyDay" + currentday.ToString());
        SonLoyalty = PlayerPrefs.GetInt("SonLoyaltyDay" + currentday.ToString());
        warnings = PlayerPrefs.GetInt("warnings");
        dayswithoutaddicted = PlayerPrefs.GetInt("dayswithoutaddicted");
        // "Event" sits in the pool as a normal entry, so a random event is picked with the same
        // odds as any one client. Wife and Son only enter from day 14 on.
        if (currentday < 14)
        {
            clientNames = new List<string>() { "Event", "Major", "Boy", "Woman", "Clerk", "Bimba", "TiredGirl" };
        }
        else
        {
            clientNames = new List<string>() { "Event", "Major", "Boy", "Woman", "Clerk", "Bimba", "TiredGirl", "Wife", "Son" };
            // Removal rule for each client: loyalty at or below 0, or addiction at 8 or more. For
            // example, a loyalty of 1 that drops to 0 through an event is saved by nextday, and
            // the client is gone from the next day's pool.
            if (WifeLoyalty <= 0 || WifeAddiction >= 8)
            {
                clientNames.Remove("Wife");
            }
            if (SonLoyalty <= 0 || SonAddiction >= 8)
            {
                clientNames.Remove("Son");
            }
        }
        if (scaredboy)
        {
            clientNames.Remove("Boy");
        }
        if (MajorLoyalty <= 0 || MajorAddiction >= 8)
        {
            clientNames.Remove("Major");
        }
        if (WomanLoyalty <= 0 || WomanAddiction >= 8)
        {
            clientNames.Remove("Woman");
        }
        if (ClerkLoyalty <= 0 || ClerkAddiction >= 8)
        {
            clientNames.Remove("Clerk");
        }
        if (BimbaLoyalty <= 0 || BimbaAddiction >= 8)
        {
            clientNames.Remove("Bimba");
        }
        // TiredGirl has no loyalty value, so only her addiction can remove her.
        if (TiredGirlAddiction >= 8)
        {
            clientNames.Remove("TiredGirl");
        }
        // Two or fewer names means at most "Event" and one client are left, which ends the run.
        // The scene change only happens after Start has finished, so the rest of Start still runs
        // this frame.
        if (clientNames.Count <= 2)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("NoClientsGameOver");
        }
        // Before the kettle is bought the carousel starts on the kettle and offers no tea.
        // Afterwards the kettle is left out and the four teas follow the cheesecake.
        if (!kettleBought)
        {
            productNames = new List<string>() { "kettle", "coffeeTheCheapest", "coffeeTolerable", "coffeeMid", "coffeeExpensive", "milk", "cream", "cupcake", "cheesecake" };
        }
        else
        {
            productNames = new List<string>() { "coffeeTheCheapest", "coffeeTolerable", "coffeeMid", "coffeeExpensive", "milk", "cream", "cupcake", "cheesecake", "teaTheCheapest", "teaTolerable", "teaMid", "teaExpensive"};
        }
        // Gives selectproduct a panel to hide on its first call.
        ShopCurrent = ShopEquipment;
        MusicManager.GetComponent<AudioSource>().clip = BGM;
        MusicManager.GetComponent<AudioSource>().Play();
        // The kettle is not in the list at this point, so moving from index 0 to 1 makes the shop
        // open on "coffeeTolerable".
        if (kettleBought)
        {
            nextproduct();
        }
        if (decorBought)
        {
            EndTable.GetComponent<Image>().sprite = decor;
            ChooseDecorButton.SetActive(false);
        }
        // Only one branch of this chain runs. On message days no client is spawned here, and the
        // first one comes from CloseMessage. The fired and time-out checks are also skipped on
        // those days.
        if (currentday == 5)
        {
            MessageText.text = "От ИНФОРМАТОРА\r\nБАРИСТА, наши исследования говорят, что если дать клиенту особый напиток 10 раз он может больше не появиться в твоем заведении, будь осторожна.\r\n";
            Message.SetActive(true);
        }
        else if (currentday == 13)
        {
            // Update and Client check this flag to hold back the next client until CloseMessage
            // clears it.
            specialmessage = true;
            SpecialMessage.SetActive(true);
        }
        else if (currentday == 14)
        {
            photos.SetActive(true);
            // Day 14 shows photos and spawns a client in the same step, with no message.
            Client();
        }
        else if (currentday == 15 && !NoRomanRoute)
        {
            MessageText.text = "БАРИСТА, ты тратишь свое время не на то, советуем прекратить неуместные связи с местными.\r\n";
            Message.SetActive(true);
        }
        else if (currentday == 21 && !NoRomanRoute)
        {
            MessageText.text = "От ИНФОРМАТОРА\r\nБАРИСТА, это последнее предупреждение, оборви все связи с местными.\r\n";
            Message.SetActive(true);
        }
        else if (dayswithoutaddicted >= 8)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("FiredGameOver");
        }
        else if (dayswithoutaddicted >= 5)
        {
            MessageText.text = "от ИНФОРМАТОРА:\r\nТы плохо справляешься.\r\n";
            Message.SetActive(true);
        }
        else if (currentday > 25)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("TimeOutGameOver");
        }
        else
        {
            Client();
        }
        // Coffee and tea each set their button and a share of the tip bonus, but only while their
        // stock is above zero. The cheapest grade adds nothing, so its factor stays 1.0.
        if (coffeeLeft > 0)
        {
            CoffeeButton.SetActive(true);

            // The coffee and tea grades multiply together into the tip bonus. For example,
            // expensive coffee with expensive tea gives 1.3 × 1.1 = 1.43, so a 300 tip becomes
            // 428 once the float product is truncated.
            switch (coffeeKind)
            {
                case "coffeeTolerable":
                    bonus *= 1.1f;
                    break;
                case "coffeeMid":
                    bonus *= 1.2f;
                    break;
                case "coffeeExpensive":
                    bonus *= 1.3f;
                    break;
            }
        }
        // Tea factors are smaller than coffee's. For example, mid tea alone gives 1.07, so a 200
        // tip becomes 214.
        if (teaLeft > 0)
        {
            TeaButton.SetActive(true);

            switch (teaKind)
            {
                case "teaTolerable":
                    bonus *= 1.05f;
                    break;
                case "teaMid":
                    bonus *= 1.07f;
                    break;
                case "teaExpensive":
                    bonus *= 1.1f;
                    break;
            }
        }
        if (milkLeft > 0)
        {
            MilkButton.SetActive(true);
        }
        if (creamLeft > 0)
        {
            CreamButton.SetActive(true);
        }
        if (cupcakeLeft > 0)
        {
            cupcakeImage.SetActive(true);
        }
        if (cheesecakeLeft > 0)
        {
            cheesecakeImage.SetActive(true);
        }
        // Sets the banner text; Update hides the banner once DayNumTime has passed.
        DayNumberText.text = "День " + currentday.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Counts time only until the limit is reached, then keeps the banner hidden on every frame
        // after that.
        if (daynumtimer < DayNumTime)
        {
            daynumtimer += Time.deltaTime;
        }
        else
        {
            DayNumber.SetActive(false);
        }
        // Runs every frame while the boy's reaction lasts. The first BoyTime swaps in the second
        // sprite, and the second BoyTime sets leaving, so he starts out after 2 × BoyTime plus
        // WaitingTime.
        if (BoyAddiction)
        {
            scaredboy = true;
            // Removing "Boy" again each frame has no further effect once he is gone; it keeps him
            // out of the rest of today's spawns.
            clientNames.Remove("Boy");
            boytimer += Time.deltaTime;
            if (boytimer > BoyTime)
            {
                boytimer = 0.0f;
                if (boyReaction == 0)
                {
                    boyReaction += 1;
                    clientObj.GetComponent<Image>().sprite = BoyAddiction2;
                }
                else
                {
                    leaving = true;
                    BoyAddiction = false;
                }
            }
        }
        // Purchases check the balance first, so only event payments in Option1 and Option2 can
        // push money below zero and reach this game over.
        if (money < 0)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("NoMoneyGameOver");
        }
        // Once the cup is shown, waiting out NoAttentionTime without clicking it sends the client
        // away unserved. done resets the timer before each cup.
        if (Cup.activeSelf && orderer != "Drugdealer" && orderer != "Criminal")
        {
            drugtimer += Time.deltaTime;
            if (drugtimer > NoAttentionTime)
            {
                Cup.SetActive(false);
                leaving = true;
                noattention = false;
                drugtimer = 0.0f;
            }
        }
        // Moves towards the current target until within 2 units, then advances the index. For
        // example, with AnimSpeed 300 at 60 frames per second the client moves 5 units a frame.
        if (entering)
        {
            if (Vector2.Distance(clientObj.transform.position, targets[targnum].transform.position) > 2.0f)
            {
                clientObj.transform.position = Vector2.MoveTowards(clientObj.transform.position, targets[targnum].transform.position, Time.deltaTime * AnimSpeed);
            }
            else { targnum += 1; }

            // Reaching index 2 means the counter was reached: the order is shown and Update
            // switches to the order branch on the next frame.
            if (targnum == 2)
            {
                entering = false;
                speechBubble.SetActive(true);
                order = true;
            }
        }
        else if (leaving)
        {
            // The served client lingers for WaitingTime before walking, which leaves time to see
            // the reaction sprite.
            if (waitingtimer < WaitingTime)
            {
                waitingtimer += Time.deltaTime;
            }
            else
            {
                if (Vector2.Distance(clientObj.transform.position, targets[targnum].transform.position) > 2.0f)
                {
                    clientObj.transform.position = Vector2.MoveTowards(clientObj.transform.position, targets[targnum].transform.position, Time.deltaTime * AnimSpeed);
                }
                else { targnum += 1; }

                // Reaching index 3 means the exit was reached. The client is reset to the spawn
                // point, and the next one is spawned unless a message is open, in which case
                // CloseMessage spawns it.
                if (targnum == 3)
                {
                    leaving = false;
                    waitingtimer = 0;
                    targnum = 1;
                    clientObj.transform.position = targets[0].transform.position;
                    if (!Message.activeSelf && !specialmessage)
                    {
                        Client();
                    }
                }
            }
        }
        else if (order)
        {
            // One press both hides the bubble and opens cooking. Clearing order first stops a
            // second press from calling Cook again.
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
            {
                if (!settingsMenu.activeSelf && !Message.activeSelf)
                {
                    speechBubble.SetActive(false);
                    order = false;
                    Cook();
                }
            }
        }
    }

    public void CloseMessage()
    {
        // Set only on day 13. Closing the panel reveals the photos and releases the hold on
        // spawning.
        if (specialmessage)
        {
            photos.SetActive(true);
            SpecialMessage.SetActive(false);
            specialmessage = false;
        }
        // Five or more warnings end the mission. Otherwise the message closes and the next client
        // is spawned here, or at the exit while the served one is still on the way out.
        if (warnings <= 4)
        {
            Message.SetActive(false);
            // BoyAddiction also blocks this, because the boy stays on screen until Update sets
            // leaving.
            if (!leaving && !BoyAddiction)
            {
                Client();
            }
        }
        else
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("FiredGameOver");
        }
    }

    /// <summary>
    /// Spawns the next client or event until the daily cap is reached, then switches to the
    /// end-of-day decor screen.
    /// </summary>
    void Client()
    {
        // amountofclients goes up for events as well, so an event uses up one of the 4 or 5 daily
        // spawns.
        if (amountofclients < maxamountofclients)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Bell);
            amountofclients++;
            System.Random rand = new System.Random();
            // Uniform draw across the names still in the pool, "Event" included.
            clientID = rand.Next(0, clientNames.Count);
            orderer = clientNames[clientID];
            // kindness comes from giving money in event 4 and forces this spawn into the crowd
            // event. On days 12 and 24, and on day 18 until the flowers are kept, every spawn
            // becomes the date event until a choice in Option1 or Option2 changes the state.
            if (kindness)
            {
                orderer = "Event";
            }
            else if (currentday == 12 && !NoRomanRoute)
            {
                orderer = "Event";
            }
            else if (currentday == 18 && !NoRomanRoute && !flowers.activeSelf)
            {
                orderer = "Event";
            }
            else if (currentday == 24 && !NoRomanRoute)
            {
                orderer = "Event";
            }
            else
            {
                // A randomly drawn event removes itself from the pool, so only one random event
                // can occur per day; forced events do not touch the pool.
                if (orderer == "Event")
                {
                    clientNames.Remove("Event");
                }
            }
            // The counter is already incremented, so this holds for the last two spawns. With a
            // cap of 5, spawns 4 and 5 become Wife while she is in the pool, and Son only if she
            // is not. It also overrides the forced events above.
            if (currentday >= 14 && maxamountofclients - amountofclients <= 1 && clientNames.Contains("Wife"))
            {
                orderer = "Wife";
            }
            else if (currentday >= 14 && maxamountofclients - amountofclients <= 1 && clientNames.Contains("Son"))
            {
                orderer = "Son";
            }
            {
                switch (orderer)
                {
                    // Events return early without setting entering; the event window takes over,
                    // and OK calls Client again.
                    case "Event":
                        RandomEvent();
                        return;
                    case "Major":
                        // Spawn sprite by addiction: 0 gives the base sprite, 1 to 4 the first
                        // stage and 5 or more the second.
                        if (MajorAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = Major;
                        }
                        else if (MajorAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = MajorAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = MajorAddiction2;
                        }            
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral1);
                        // Next(0, 2) only yields 0 or 1; order 2 is reached only through the day 2
                        // override below.
                        n = rand.Next(0, 2);
                        if (currentday == 2)
                        {
                            n = 2;
                        }
                        switch (n)
                        {
                            case 0:
                                Speech.text = "У вас здесь так нишево! Хочу кофе со вкусом нищеты";
                                ordered = "OnlyThreeInOne";
                                Ordered.text = "Нищета";
                                break;
                            case 1:
                                Speech.text = "Красотка, сделай мне латте и беру чизкейк";
                                ordered = "LatteAndCheesecake";
                                Ordered.text = "Латте и чизкейк";
                                break;
                            case 2:
                                Speech.text = "Сделай, что-то ужасно горькое, люблю трудности";
                                ordered = "Bitter";
                                Ordered.text = "Что-то горькое";
                                break;
                        }
                        break;
                    case "Boy":
                        clientObj.GetComponent<Image>().sprite = Boy;
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1neutral1);
                        // On day 2 the boy always orders the cappuccino, which done checks as one
                        // milk and two coffee.
                        if (currentday == 2)
                        {
                            Speech.text = "Капучино";
                            ordered = "Сappuccino";
                            Ordered.text = "Капучино";
                        }
                        else
                        {
                            n = rand.Next(0, 3);
                            switch (n)
                            {
                                case 0:
                                    Speech.text = "Сделаешь чай? Только сладкий";
                                    ordered = "SweetTea";
                                    Ordered.text = "Сладкий чай";
                                    break;
                                case 1:
                                    Speech.text = "Можешь сделать мне чая?";
                                    ordered = "AnyTea";
                                    Ordered.text = "Чай";
                                    break;
                                case 2:
                                    Speech.text = "Хммм… можно что-то приятное, как эта кофейня?";
                                    ordered = "Anything";
                                    Ordered.text = "Что-то приятное";
                                    break;
                            }
                        }
                        break;
                    case "Woman":
                        if (WomanAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = Woman;
                        }
                        else if (WomanAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = WomanAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = WomanAddiction2;
                        }
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1womanordering);
                        // Next(0, 3) covers all three orders; day 2 forces the undemanding order
                        // 0.
                        n = rand.Next(0, 3);
                        if (currentday == 2)
                        {
                            n = 0;
                        }
                        switch (n)
                        {
                            case 0:
                                Speech.text = "Что угодно, только быстрей";
                                ordered = "Anything";
                                Ordered.text = "Что угодно";
                                break;
                            case 1:
                                Speech.text = "Чай с молоком и чизкейком";
                                ordered = "TeaWithMilkAndCheesecake";
                                Ordered.text = "Чай с молоком и чизкейк";
                                break;
                            case 2:
                                Speech.text = "Чай со сливками и кексом";
                                ordered = "TeaWithCreamAndCupcake";
                                Ordered.text = "Чай со сливками и кекс";
                                break;
                        }
                        break;
                    case "Clerk":
                        if (ClerkAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = Clerk;
                        }
                        else if (ClerkAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = ClerkAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = ClerkAddiction2;
                        }
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral2);
                        n = rand.Next(0, 2);
                        if (currentday == 2)
                        {
                            n = 2;
                        }
                        switch (n)
                        {
                            case 0:
                                Speech.text = "К-кофе… Меня все устроит…";
                                ordered = "AnyCoffee";
                                Ordered.text = "Кофе";
                                break;
                            case 1:
                                Speech.text = "Ч-чай, н-ну л-любой, да…и чизкейк, п-пожалуйста";
                                ordered = "AnyTeaAndCheesecake";
                                Ordered.text = "Чай и чизкейк";
                                break;
                            case 2:
                                Speech.text = "Ч-что-то крепкое, да…";
                                ordered = "Bitter";
                                Ordered.text = "Что-то горькое";
                                break;
                        }
                        break;
                    case "Bimba":
                        if (BimbaAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = Bimba;
                        }
                        else if (BimbaAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = BimbaAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = BimbaAddiction2;
                        }
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1bimbaordering);
                        // Bimba always places the same order, which requires exactly two cream and
                        // one coffee.
                        Speech.text = "Любой раф";
                        ordered = "Raf";
                        Ordered.text = "Раф";
                        break;
                    case "TiredGirl":
                        if (TiredGirlAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = TiredGirl;
                        }
                        else if (TiredGirlAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = TiredGirlAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = TiredGirlAddiction2;
                        }
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1tiredgirlordering);
                        // Four possible orders; on day 2 only the first two can come up.
                        n = rand.Next(0, 4);
                        if (currentday == 2)
                        {
                            n = rand.Next(0, 2);
                        }
                        switch (n)
                        {
                            case 0:
                                Speech.text = "Кофе";
                                ordered = "AnyCoffee";
                                Ordered.text = "Кофе";
                                break;
                            case 1:
                                Speech.text = "Самое крепкое, что у вас есть";
                                ordered = "TheMostBitter";
                                Ordered.text = "Самое горькое";
                                break;
                            case 2:
                                Speech.text = "Я прям в зеркало смотрюсь. На твой вкус";
                                ordered = "Anything";
                                Ordered.text = "На мой вкус";
                                break;
                            case 3:
                                Speech.text = "Что-то успокаивающее и кекс";
                                ordered = "TeaWithMilkOrCreamAndCupcake";
                                Ordered.text = "Что-то успокаивающее и кекс";
                                break;
                        }
                        break;
                    case "Wife":
                        if (WifeAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = Wife;
                        }
                        else if (WifeAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = WifeAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = WifeAddiction2;
                        }
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1bimbaordering);
                        // Wife's orders test for light drinks: LightTea, UnusualAndNotBitter and
                        // OnlyMilk.
                        n = rand.Next(0, 3);
                        if (currentday == 2)
                        {
                            n = rand.Next(0, 2);
                        }
                        switch (n)
                        {
                            case 0:
                                Speech.text = "Чая, только не крепкого";
                                ordered = "LightTea";
                                Ordered.text = "Чай, но не крепкий";
                                break;
                            case 1:
                                Speech.text = "Что-то необычное, но не крепкое";
                                ordered = "UnusualAndNotBitter";
                                Ordered.text = "Необычное, но не крепкое";
                                break;
                            case 2:
                                Speech.text = "Просто молока";
                                ordered = "OnlyMilk";
                                Ordered.text = "Только молоко";
                                break;
                        }
                        break;
                    case "Son":
                        if (SonAddiction < 1)
                        {
                            clientObj.GetComponent<Image>().sprite = Son;
                        }
                        else if (SonAddiction < 5)
                        {
                            clientObj.GetComponent<Image>().sprite = SonAddiction1;
                        }
                        else
                        {
                            clientObj.GetComponent<Image>().sprite = SonAddiction2;
                        }
                        SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1neutral1);
                        // Two orders, VerySweetTea and Beatiful; both are scored in done from the
                        // lit bar counts.
                        n = rand.Next(0, 2);
                        if (currentday == 2)
                        {
                            n = rand.Next(0, 2);
                        }
                        switch (n)
                        {
                            case 0:
                                Speech.text = "Супер-супер сладкий чай";
                                ordered = "VerySweetTea";
                                Ordered.text = "Супер сладкий чай";
                                break;
                            case 1:
                                Speech.text = "Что-то красивое";
                                ordered = "Beatiful";
                                Ordered.text = "Красивое";
                                break;
                        }
                        break;
                }

                // Starts the walk in from targets[0]; Update moves the client from here.
                entering = true;
            }
        }
        else
        {
            // When the cap is reached, the decor screen and end music appear, unless a message is
            // open; closing it calls Client again, which then reaches this branch.
            if (!Message.activeSelf && !specialmessage)
            {
                ClientScreen.SetActive(false);
                DecorScreen.SetActive(true);
                currentScreen = DecorScreen;
                MusicManager.GetComponent<AudioSource>().clip = EndMusic;
                MusicManager.GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// Shows a random event, or a forced one. The ids 41, 112, 118 and 124 are overrides for
    /// kindness and the story days. Option1, Option2 and OK then branch on eventID.
    /// </summary>
    void RandomEvent()
    {
        // Cleared so that event 2's OK starts at the roll step and Option2 starts from false.
        option1 = false;
        System.Random rand = new System.Random();
        // One of the five random events, 0 to 4; the forced ids below replace it.
        eventID = rand.Next(0, 5);
        if (kindness)
        {
            eventID = 41;
        }
        else if (currentday == 12 && !NoRomanRoute)
        {
            eventID = 112;
        }
        else if (currentday == 18 && !NoRomanRoute && !flowers.activeSelf)
        {
            eventID = 118;
        }
        else if (currentday == 24 && !NoRomanRoute)
        {
            eventID = 124;
        }
        switch (eventID)
        {
            case 0:
                eventText.text = "У тебя ТАРАКАНЫ(вроде бы)\r\n1) \tВызвать дезинсекцию (- 500)\r\n2) \tКупить средство от тараканов (- 100)";
                Options.SetActive(true);
                break;
            case 1:
                eventText.text = "Пришел СЭС и, кажется, у тебя проблемы…\r\n1) \tДать взятку (- 500)\r\n2) \tПоражение";
                Options.SetActive(true);
                break;
            case 2:
                // Event 2 has no choice to make, only the OK button, and OK performs the
                // inspection roll.
                eventText.text = "Тебя проверяют. Исход проверки…";
                OKbutton.SetActive(true);
                break;
            case 3:
                eventText.text = "Поставщик привез плохое зерно. Варить и рисковать лояльностью или вылить и потерять деньги?\r\n1) \tВарить из того, что есть\r\n2) \tВылить (- 100)\r\n";
                Options.SetActive(true);
                break;
            case 4:
                eventText.text = "У тебя просит помощи нищая, посмотрим, ударили ли деньги тебе в голову.\r\n1) \tДать денег(- 200)\r\n2) \tПопросить ее уйти\r\n";
                Options.SetActive(true);
                break;
            case 41:
                // Cleared here so giving money forces only one crowd event.
                kindness = false;
                eventText.text = "Вся твоя кофейня в толпе наглых оборванцев, так вот почему богатеи такие злые.\r\n1) \tВЫГНАТЬ-ВЫГНАТЬ-ВЫГНАТЬ(- лояльность клиентов)\r\n2) \tДать денег…(- 300)\r\n";
                Options.SetActive(true);
                break;
            case 112:
                eventText.text = "Тебя пригласили на СВИДАНИЕ.\r\n1) \tПойти (пропустить один день)\r\n2) \tОтказать \r\n";
                Options.SetActive(true);
                break;
            case 118:
                eventText.text = "Тебе оставили цветы у двери кофейни!\r\n1) \tОставить\r\n2) \tВ мусор!\r\n";
                Options.SetActive(true);
                break;
            case 124:
                eventText.text = "Тебя опять пригласили на СВИДАНИЕ после работы.\r\n1) \tПойти \r\n2) \tОтказать \r\n";
                Options.SetActive(true);
                break;
        }
        // Option buttons or OK were set above; the window itself is opened last.
        eventWindow.SetActive(true);
    }

    /// <summary>
    /// First choice for the current event. It swaps the options for the OK button and applies the
    /// outcome, with payments taken even when they push money below zero.
    /// </summary>
    public void Option1()
    {
        option1 = true;
        Options.SetActive(false);
        OKbutton.SetActive(true);
        switch (eventID)
        {
            case 0:
                eventText.text = "Проблема решена.";
                // Paid without a balance check; if money goes below zero, Update ends the run on
                // the next frame.
                money -= 500;
                lostmoney += 500;
                break;
            case 1:
                eventText.text = "Проблема решена.";
                money -= 500;
                lostmoney += 500;
                break;
            case 2:
                break;
            case 3:
                eventText.text = "Клиентам это не понравится.";
                // Takes one loyalty point from each of four clients. Saved by nextday, a client
                // that reaches 0 disappears from the next day's pool.
                MajorLoyalty -= 1;
                WomanLoyalty -= 1;
                ClerkLoyalty -= 1;
                BimbaLoyalty -= 1;
                break;
            case 4:
                eventText.text = "Ты добрый человек.";
                // Makes the next spawn the crowd event 41.
                kindness = true;
                money -= 200;
                lostmoney += 200;
                break;
            case 41:
                eventText.text = "Клиентам это не понравится.";
                MajorLoyalty -= 1;
                WomanLoyalty -= 1;
                ClerkLoyalty -= 1;
                BimbaLoyalty -= 1;
                break;
            case 112:
                // Accepting the day 12 date ends the current day at once: nextday saves state
                // under the next day and reloads the stage.
                nextday();
                break;
            case 118:
                // Keeping the flowers stops the day 18 override in Client and RandomEvent.
                flowers.SetActive(true);
                break;
            case 124:
                SceneManager.LoadScene("DateCutscene");
                break;
        }
    }

    /// <summary>
    /// Second choice for the current event. Declining a date or the flowers turns the date route
    /// off for good, since nextday saves it.
    /// </summary>
    public void Option2()
    {
        Options.SetActive(false);
        OKbutton.SetActive(true);
        switch (eventID)
        {
            case 0:
                System.Random rand = new System.Random();
                // Next(0, 9) gives 0 to 8, so the cheap remedy works one time in nine; otherwise
                // three clients each lose a loyalty point. The 100 is charged either way.
                int ourrandom = rand.Next(0, 9);
                if (ourrandom == 0)
                {
                    eventText.text = "Проблема решена.";
                    option1 = true;
                }
                else
                {
                    eventText.text = "У ТЕБЯ ВСЕ ЕЩЕ ЕСТЬ ТАРАКАНЫ";
                    MajorLoyalty -= 1;
                    WomanLoyalty -= 1;
                    ClerkLoyalty -= 1;
                }
                money -= 100;
                lostmoney += 100;
                break;
            case 1:
                SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                // Refusing to bribe in event 1 ends the run.
                SceneManager.LoadScene("CaughtGameOver");
                break;
            case 3:
                eventText.text = "Проблема решена.";
                money -= 100;
                lostmoney += 100;
                break;
            case 4:
                eventText.text = "Ты злой человек.";
                break;
            case 41:
                eventText.text = "В этот раз проблема решена.";
                money -= 300;
                lostmoney += 300;
                break;
            case 112:
                NoRomanRoute = true;
                break;
            case 118:
                NoRomanRoute = true;
                break;
            case 124:
                NoRomanRoute = true;
                break;
        }
    }

    /// <summary>
    /// Closes the event window and spawns the next client. Event 2 needs two presses: the first
    /// rolls the inspection and the second closes.
    /// </summary>
    public void OK()
    {
        if (eventID == 2)
        {
            if (!option1)
            {
                System.Random rand = new System.Random();
                // One chance in nine (0 out of 0 to 8) of the caught game over; otherwise the
                // relief text is shown and option1 makes the next press close the window.
                int ourrandom = rand.Next(0, 9);
                if (ourrandom == 0)
                {
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                    SceneManager.LoadScene("CaughtGameOver");
                }
                else
                {
                    eventText.text = "Можешь выдохнуть, пронесло.";
                }
                option1 = true;
            }
            else
            {
                eventWindow.SetActive(false);
                Client();
            }
        }
        else
        {
            eventWindow.SetActive(false);
            Client();
        }
    }

    /// <summary>
    /// Swaps to the cooking screen; done swaps back.
    /// </summary>
    void Cook()
    {
        CookScreen.SetActive(true);
        ClientScreen.SetActive(false);
    }
    /// <summary>
    /// Each ingredient method refuses a fourth pick with the cook error. Otherwise it writes its
    /// name into the next cooked slot, shows its image there and lights its stat bars. ThreeInOne
    /// lights one sweet and one exotic bar.
    /// </summary>
    public void ThreeInOne()
    {
        if (ingrnum >= 3)
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
        else
        {
            cooked[ingrnum] = "ThreeInOne";
            Ingredients[ingrnum].SetActive(true);
            Ingredients[ingrnum].GetComponent<Image>().sprite = threeInOneIngr;
            ingrnum++;
            SweetBars[sweetbarnum].SetActive(true);
            sweetbarnum++;
            ExoticBars[exoticbarnum].SetActive(true);
            exoticbarnum++;
        }
    }
    /// <summary>
    /// Lights two energy bars, the bars that bitter-style orders are judged by.
    /// </summary>
    public void Coffee()
    {
        if (ingrnum >= 3)
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
        else
        {
            cooked[ingrnum] = "Coffee";
            Ingredients[ingrnum].SetActive(true);
            Ingredients[ingrnum].GetComponent<Image>().sprite = coffeeIngr;
            ingrnum++;
            EnergyBars[energybarnum].SetActive(true);
            energybarnum++;
            EnergyBars[energybarnum].SetActive(true);
            energybarnum++;
        }
    }
    /// <summary>
    /// Lights two energy and two beauty bars. For example, Tea, Tea, Coffee gives energy 6 and
    /// beauty 4.
    /// </summary>
    public void Tea()
    {
        if (ingrnum >= 3)
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
        else
        {
            cooked[ingrnum] = "Tea";
            Ingredients[ingrnum].SetActive(true);
            Ingredients[ingrnum].GetComponent<Image>().sprite = teaIngr;
            ingrnum++;
            EnergyBars[energybarnum].SetActive(true);
            energybarnum++;
            EnergyBars[energybarnum].SetActive(true);
            energybarnum++;
            BeautyBars[beautybarnum].SetActive(true);
            beautybarnum++;
            BeautyBars[beautybarnum].SetActive(true);
            beautybarnum++;
        }
    }
    /// <summary>
    /// Lights one sweet and one beauty bar.
    /// </summary>
    public void Milk()
    {
        if (ingrnum >= 3)
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
        else
        {
            cooked[ingrnum] = "Milk";
            Ingredients[ingrnum].SetActive(true);
            Ingredients[ingrnum].GetComponent<Image>().sprite = milkIngr;
            ingrnum++;
            SweetBars[sweetbarnum].SetActive(true);
            sweetbarnum++;
            BeautyBars[beautybarnum].SetActive(true);
            beautybarnum++;
        }
    }
    /// <summary>
    /// Lights two sweet and two beauty bars, so Tea plus Cream already reaches 2 sweet.
    /// </summary>
    public void Cream()
    {
        if (ingrnum >= 3)
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
        else
        {
            cooked[ingrnum] = "Cream";
            Ingredients[ingrnum].SetActive(true);
            Ingredients[ingrnum].GetComponent<Image>().sprite = creamIngr;
            ingrnum++;
            SweetBars[sweetbarnum].SetActive(true);
            sweetbarnum++;
            BeautyBars[beautybarnum].SetActive(true);
            beautybarnum++;
            SweetBars[sweetbarnum].SetActive(true);
            sweetbarnum++;
            BeautyBars[beautybarnum].SetActive(true);
            beautybarnum++;
        }
    }
    /// <summary>
    /// Hides only the images and bars that were lit, using the counters as bounds, then resets the
    /// counters. cooked is left as it is; done blanks it.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < ingrnum; i++)
        {
            Ingredients[i].SetActive(false);
        }
        ingrnum = 0;
        for (int i = 0; i < sweetbarnum; i++)
        {
            SweetBars[i].SetActive(false);
        }
        for (int i = 0; i < energybarnum; i++)
        {
            EnergyBars[i].SetActive(false);
        }
        for (int i = 0; i < beautybarnum; i++)
        {
            BeautyBars[i].SetActive(false);
        }
        for (int i = 0; i < exoticbarnum; i++)
        {
            ExoticBars[i].SetActive(false);
        }
        sweetbarnum = 0;
        energybarnum = 0;
        beautybarnum = 0;
        exoticbarnum = 0;
    }
    public void done()
    {
        // Scoring needs exactly three ingredients; fewer shows the cook error and keeps the
        // cooking screen open.
        if (ingrnum == 3)
        {
            // Restarts the cup timeout for this client's cup.
            drugtimer = 0.0f;
            int result = 0;
            ClientScreen.SetActive(true);
            CookScreen.SetActive(false);
            // A matching drink adds 100 to money, and a wrong one adds nothing. Pastry orders set
            // their waiting flag whether or not the drink matched.
            switch (ordered)
            {
                case "OnlyThreeInOne":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "ThreeInOne")
                        {
                            result += 1;
                        }
                    }
                    if (result == 3)
                    {
                        money += 100;
                    }
                    break;
                case "LatteAndCheesecake":
                    waitingforcheesecake = true;
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Milk")
                        {
                            result += 1;
                        }
                    }
                    // A latte needs exactly two Milk and exactly one Coffee in any order; Milk,
                    // Coffee, Milk passes, while Milk, Milk, Milk fails the coffee count.
                    if (result == 2)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Coffee")
                            {
                                result += 1;
                            }
                        }
                        if (result == 1)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "Bitter":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea" || ingr == "Coffee")
                        {
                            result += 1;
                        }
                    }
                    // Any two of the three slots holding Tea or Coffee pass, for example Tea,
                    // Coffee, Milk.
                    if (result >= 2)
                    {
                        money += 100;
                    }
                    break;
                case "Сappuccino":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Milk")
                        {
                            result += 1;
                        }
                    }
                    // Exactly one Milk and exactly two Coffee.
                    if (result == 1)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Coffee")
                            {
                                result += 1;
                            }
                        }
                        if (result == 2)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "SweetTea":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea")
                        {
                            result += 1;
                        }
                    }
                    // Needs a Tea and at least 2 lit sweet bars. Tea, Milk, Coffee gives 1 and
                    // fails; Tea, Cream, Coffee gives 2 and passes.
                    if (result >= 1 && sweetbarnum > 1)
                    {
                        money += 100;
                    }
                    break;
                case "AnyTea":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea")
                        {
                            result += 1;
                        }
                    }
                    if (result >= 1)
                    {
                        money += 100;
                    }
                    break;
                case "Anything":
                    // Any three ingredients earn the 100.
                    money += 100;
                    break;
                case "TeaWithMilkAndCheesecake":
                    waitingforcheesecake = true;
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Milk")
                        {
                            result += 1;
                        }
                    }
                    // At least one Milk and at least one Tea, with the third slot free.
                    if (result >= 1)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Tea")
                            {
                                result += 1;
                            }
                        }
                        if (result >= 1)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "TeaWithCreamAndCupcake":
                    waitingforcupcake = true;
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Cream")
                        {
                            result += 1;
                        }
                    }
                    if (result >= 1)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Tea")
                            {
                                result += 1;
                            }
                        }
                        if (result >= 1)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "AnyCoffee":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Coffee")
                        {
                            result += 1;
                        }
                    }
                    if (result >= 1)
                    {
                        money += 100;
                    }
                    break;
                case "AnyTeaAndCheesecake":
                    waitingforcheesecake = true;
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea")
                        {
                            result += 1;
                        }
                    }
                    if (result >= 1)
                    {
                        money += 100;
                    }
                    break;
                case "Raf":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Cream")
                        {
                            result += 1;
                        }
                    }
                    // Raf needs exactly two Cream and exactly one Coffee.
                    if (result == 2)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Coffee")
                            {
                                result += 1;
                            }
                        }
                        if (result == 1)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "TheMostBitter":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea" || ingr == "Coffee")
                        {
                            result += 1;
                        }
                    }
                    // All three slots must be Tea or Coffee.
                    if (result == 3)
                    {
                        money += 100;
                    }
                    break;
                case "TeaWithMilkOrCreamAndCupcake":
                    waitingforcupcake = true;
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Cream" || ingr == "Milk")
                        {
                            result += 1;
                        }
                    }
                    if (result >= 1)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Tea")
                            {
                                result += 1;
                            }
                        }
                        if (result >= 1)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "LightTea":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea" || ingr == "Coffee")
                        {
                            result += 1;
                        }
                    }
                    // Exactly one of the slots may be Tea or Coffee, and it must be Tea: Tea,
                    // Milk, Cream passes, but Tea, Coffee, Milk fails the first count.
                    if (result == 1)
                    {
                        result = 0;
                        foreach (string ingr in cooked)
                        {
                            if (ingr == "Tea")
                            {
                                result += 1;
                            }
                        }
                        if (result == 1)
                        {
                            money += 100;
                        }
                    }
                    break;
                case "UnusualAndNotBitter":
                    // Only ThreeInOne lights exotic bars, so 3 or more means three ThreeInOne,
                    // which leaves no slot for an energy ingredient.
                    if (exoticbarnum >= 3 && energybarnum <= 1)
                    {
                        money += 100;
                    }
                    break;
                case "OnlyMilk":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Milk")
                        {
                            result += 1;
                        }
                    }
                    // All three slots must be Milk.
                    if (result == 3)
                    {
                        money += 100;
                    }
                    break;
                case "VerySweetTea":
                    foreach (string ingr in cooked)
                    {
                        if (ingr == "Tea")
                        {
                            result += 1;
                        }
                    }
                    // Needs a Tea and at least 3 sweet bars, for example Tea, Cream, Milk (2 + 1).
                    if (result >= 1  && sweetbarnum >= 3)
                    {
                        money += 100;
                    }
                    break;
                case "Beatiful":
                    // Judged on beauty bars alone; Tea plus Milk already gives 2 + 1 = 3.
                    if (beautybarnum >= 3)
                    {
                        money += 100;
                    }
                    break;
            }
            // Must come after scoring, because the checks above read the bar counters that clear
            // resets.
            clear();
            cooked[0] = "";
            cooked[1] = "";
            cooked[2] = "";
            // A pastry step is offered only when the order wants a pastry that is in stock. Both
            // pastry buttons then appear if stocked, so the wrong one can be given. Otherwise the
            // reply panel opens straight away.
            if ((waitingforcheesecake && cheesecakeLeft > 0) || (waitingforcupcake && cupcakeLeft > 0))
            {
                if (cupcakeLeft > 0) 
                {
                    cupcakeButton.SetActive(true);
                }
                if (cheesecakeLeft > 0)
                {
                    cheesecakeButton.SetActive(true);
                }
            }
            else
            {
                Answer.SetActive(true);
                if (orderer == "Woman" || orderer == "Bimba" || orderer == "TiredGirl" || orderer == "Wife" || orderer == "Son")
                {
                    Flirt.SetActive(false);
                }
                else
                {
                    Flirt.SetActive(true);
                }
            }
        }
        else
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
    }

    /// <summary>
    /// Pays 200 only when the order asked for a cupcake. Giving either pastry clears both waiting
    /// flags and opens the reply panel.
    /// </summary>
    public void Cupcake()
    {
        if (waitingforcupcake)
        {
            money += 200;
        }
        Answer.SetActive(true);
        if (orderer == "Woman" || orderer == "Bimba" || orderer == "TiredGirl" || orderer == "Wife" || orderer == "Son")
        {
            Flirt.SetActive(false);
        }
        else
        {
            Flirt.SetActive(true);
        }
        waitingforcupcake = false;
        waitingforcheesecake = false;
    }

    /// <summary>
    /// Pays 200 only when the order asked for a cheesecake, with the same flag clearing and reply
    /// panel as Cupcake.
    /// </summary>
    public void Cheesecake()
    {
        if (waitingforcheesecake)
        {
            money += 200;
        }
        Answer.SetActive(true);
        if (orderer == "Woman" || orderer == "Bimba" || orderer == "TiredGirl" || orderer == "Wife" || orderer == "Son")
        {
            Flirt.SetActive(false);
        }
        else
        {
            Flirt.SetActive(true);
        }
        waitingforcupcake = false;
        waitingforcheesecake = false;
    }

    /// <summary>
    /// Flirt reply, only reachable for Major, Boy and Clerk. Each sets noattention so the cup can
    /// be used, and only Major tips.
    /// </summary>
    public void flirt()
    {
        switch (orderer)
        {
            case "Major":
                // The tip scales with the grade bonus and is truncated. For example, 300 × 1.2 =
                // 360.
                tips += (int)(300*bonus);
                money += (int)(300 * bonus);
                noattention = true;
                // The first stage sprite is used for 1 to 4 and the second for 5 or more; at 0 the
                // current sprite stays.
                if (MajorAddiction < 5 && MajorAddiction > 0)
                {
                    clientObj.GetComponent<Image>().sprite = MajorFFA1;
                }
                else if (MajorAddiction >= 5)
                {
                    clientObj.GetComponent<Image>().sprite = MajorFFA2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2flirt1);
                break;
            case "Boy":
                noattention = true;
                clientObj.GetComponent<Image>().sprite = BoyFlirt;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1question1);
                break;
            case "Clerk":
                noattention = true;
                if (ClerkAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = ClerkFlirt;
                }
                else if (ClerkAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = ClerkFlirtAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = ClerkFlirtAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1question1);
                break;
        }
        // Every reply ends the same way: the cup appears and the NoAttentionTime countdown in
        // Update begins.
        Answer.SetActive(false);
        Cup.SetActive(true);
    }

    /// <summary>
    /// Friendly reply. Major and TiredGirl tip 200 × bonus and Clerk 100 × bonus. Where a case
    /// leaves noattention false (Boy, Bimba), clicking the cup ends the game in cup, so the client
    /// has to be left to time out.
    /// </summary>
    public void friendly()
    {
        switch (orderer)
        {
            case "Major":
                tips += (int)(200 * bonus);
                money += (int)(200 * bonus);
                noattention = true;
                if (MajorAddiction < 5 && MajorAddiction > 0)
                {
                    clientObj.GetComponent<Image>().sprite = MajorFFA1;
                }
                else if (MajorAddiction >= 5)
                {
                    clientObj.GetComponent<Image>().sprite = MajorFFA2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral1);
                break;    
            case "Boy":
                clientObj.GetComponent<Image>().sprite = BoyFriendly;
                // Being friendly with the boy closes the date route for good once nextday saves
                // it.
                NoRomanRoute = true;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1funny1);
                break;
            case "Woman":
                noattention = true;
                break;
            case "Bimba":
                if (BimbaAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = BimbaFriendly;
                }
                else if (BimbaAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = BimbaFriendlyAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = BimbaFriendlyAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1bimbafriendly);
                break;
            case "TiredGirl":
                noattention = true;
                tips += (int)(200 * bonus);
                money += (int)(200 * bonus);
                if (TiredGirlAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = TiredGirlFriendlyAgression;
                }
                else if (TiredGirlAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = TiredGirlFAA1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = TiredGirlFAA2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1tiredgirlordering);
                break;
            case "Clerk":
                tips += (int)(100 * bonus);
                money += (int)(100 * bonus);
                noattention = true;
                if (ClerkAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = ClerkFriendly;
                }
                else if (ClerkAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = ClerkFriendlyAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = ClerkFriendlyAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral2);
                break;
            case "Wife":
                noattention = true;
                if (WifeAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = WifeFriendly;
                }
                else if (WifeAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = WifeFriendlyAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = WifeFriendlyAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1womanordering);
                break;
            case "Son":
                noattention = true;
                if (SonAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = SonFriendly;
                }
                else if (SonAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = SonFriendlyAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = SonFriendlyAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1funny1);
                break;
        }
        Answer.SetActive(false);
        Cup.SetActive(true);
    }

    /// <summary>
    /// Aggressive reply. Bimba tips 300 × bonus and TiredGirl 200 × bonus. Boy, Wife and Son leave
    /// noattention false, so their cup must be left to time out.
    /// </summary>
    public void agression()
    {
        switch (orderer)
        {
            case "Major":
                noattention = true;
                if (MajorAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = MajorAgression;
                }
                else if (MajorAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = MajorAgressionAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = MajorAgressionAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2agression1);
                break;
            case "Boy":
                clientObj.GetComponent<Image>().sprite = BoyAgression;
                NoRomanRoute = true;
                // The boy is dropped from today's pool, and through the saved scaredboy from every
                // later day's pool too.
                clientNames.Remove("Boy");
                scaredboy = true;
                break;
            case "Woman":
                noattention = true;
                break;
            case "TiredGirl":
                noattention = true;
                tips += (int)(200 * bonus);
                money += (int)(200 * bonus);
                if (TiredGirlAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = TiredGirlFriendlyAgression;
                }
                else if (TiredGirlAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = TiredGirlFAA1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = TiredGirlFAA2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1tiredgirlordering);
                break;
            case "Bimba":
                noattention = true;
                tips += (int)(300 * bonus);
                money += (int)(300 * bonus);
                if (BimbaAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = BimbaAgression;
                }
                else if (BimbaAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = BimbaAgressionAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = BimbaAgressionAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1laughing);
                break;
            case "Clerk":
                noattention = true;
                if (ClerkAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = ClerkAgression;
                }
                else if (ClerkAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = ClerkAgressionAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = ClerkAgressionAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral2);
                break;
            case "Wife":
                if (WifeAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = WifeAgression;
                }
                else if (WifeAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = WifeAgressionAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = WifeAgressionAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1tiredgirlordering);
                break;
            case "Son":
                if (SonAddiction == 0)
                {
                    clientObj.GetComponent<Image>().sprite = SonAgression;
                }
                else if (SonAddiction < 5)
                {
                    clientObj.GetComponent<Image>().sprite = SonAgressionAddiction1;
                }
                else
                {
                    clientObj.GetComponent<Image>().sprite = SonAgressionAddiction2;
                }
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1neutral1);
                break;
        }
        Answer.SetActive(false);
        Cup.SetActive(true);
    }

    /// <summary>
    /// Using the cup after a reply that allowed it raises that client's addiction and sends them
    /// out; using it at any other time ends the run in the else branch.
    /// </summary>
    public void cup()
    {
        if (noattention) 
        {
            int addictinc = 0;
            Cup.SetActive(false);
            noattention = false;
            switch (orderer)
            {
                case "Major":
                    leaving = true;
                    MajorAddiction += 1;
                    // Increase over the value saved at the start of the day. For example, saved 3
                    // and now 5 gives 2, which triggers the same-client warning below.
                    addictinc = MajorAddiction - PlayerPrefs.GetInt("MajorAddictionDay" + currentday.ToString());
                    // Here 5 or less shows the first stage and 6 or more the second.
                    if (MajorAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = MajorAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = MajorAddiction2;
                    }
                    break;
                case "Boy":        
                    // The boy does not leave here; Update plays his reaction and then sets
                    // leaving. The decrement cancels the increment below, so he never counts
                    // toward the daily limit.
                    clientObj.GetComponent<Image>().sprite = BoyAddiction1;
                    BoyAddiction = true;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                    addictedcount -= 1;
                    break;
                case "Woman":
                    leaving = true;
                    WomanAddiction += 1;
                    addictinc = WomanAddiction - PlayerPrefs.GetInt("WomanAddictionDay" + currentday.ToString());
                    if (WomanAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = WomanAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = WomanAddiction2;
                    }
                    break;
                case "Clerk":
                    leaving = true;
                    ClerkAddiction += 1;
                    addictinc = ClerkAddiction - PlayerPrefs.GetInt("ClerkAddictionDay" + currentday.ToString());
                    if (ClerkAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = ClerkAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = ClerkAddiction2;
                    }
                    break;
                case "TiredGirl":
                    leaving = true;
                    TiredGirlAddiction += 1;
                    addictinc = TiredGirlAddiction - PlayerPrefs.GetInt("TiredGirlAddictionDay" + currentday.ToString());
                    if (TiredGirlAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = TiredGirlAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = TiredGirlAddiction2;
                    }
                    break;
                case "Bimba":
                    leaving = true;
                    BimbaAddiction += 1;
                    addictinc = BimbaAddiction - PlayerPrefs.GetInt("BimbaAddictionDay" + currentday.ToString());
                    if (BimbaAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = BimbaAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = BimbaAddiction2;
                    }
                    break;
                case "Wife":
                    leaving = true;
                    WifeAddiction += 1;
                    addictinc = WifeAddiction - PlayerPrefs.GetInt("WifeAddictionDay" + currentday.ToString());
                    if (WifeAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = WifeAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = WifeAddiction2;
                    }
                    break;
                case "Son":
                    leaving = true;
                    SonAddiction += 1;
                    addictinc = SonAddiction - PlayerPrefs.GetInt("SonAddictionDay" + currentday.ToString());
                    if (SonAddiction <= 5)
                    {
                        clientObj.GetComponent<Image>().sprite = SonAddiction1;
                    }
                    else
                    {
                        clientObj.GetComponent<Image>().sprite = SonAddiction2;
                    }
                    break;
            }
            // Both Wife and Son reaching 8 loads the victory scene; the checks below still run
            // this frame.
            if (WifeAddiction >= 8 && SonAddiction >= 8)
            {
                SceneManager.LoadScene("VictoryCutscene");
            }
            addictedcount++;
            // The third addiction of the day earns a warning. The message shows 4 − warnings left,
            // so at warnings 4 it shows 0, and at 5 the dismissal text appears and CloseMessage
            // then loads the fired scene.
            if (addictedcount > 2)
            {
                warnings++;
                if (4 - warnings >= 0)
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, не стоит подсаживать больше двух клиентов за смену. Осталось предупреждений: " + (4 - warnings).ToString();
                    Message.SetActive(true);
                }
                else
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, вы явно не чтите наших правил, вы снимаетесь с этой миссии.";
                    Message.SetActive(true);
                }
            }
            else if (addictinc > 1)
            {
                warnings++;
                if (4 - warnings >= 0)
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, не стоит подсаживать одного и того же клиента два раза за смену. Осталось предупреждений: " + (4 - warnings).ToString();
                    Message.SetActive(true);
                }
                else
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, вы явно не чтите наших правил, вы снимаетесь с этой миссии.";
                    Message.SetActive(true);
                }
            }
        }
        else
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("CaughtGameOver");
        }
    }

    /// <summary>
    /// Earned adds back the money spent, giving today's gross income. For example, start 1000,
    /// spent 300 and now 1500 shows 800 earned, 300 spent and 1500 in total.
    /// </summary>
    public void account()
    {
        Account.SetActive(true);
        Earned.text = "Заработано: " + (money - startmoney + lostmoney).ToString() + "$";
        Tips.text = "Чаевые: " + tips.ToString() + "$";
        Lost.text = "Потрачено: " + lostmoney.ToString() + "$";
        Total.text = "Итого: " + money.ToString() + "$";
        currentScreen = Account;
    }

    /// <summary>
    /// Hides whichever end-of-day panel is current, so currentScreen must already be set, which
    /// Client does when the day ends. The carousel is refreshed before the shop is recorded as
    /// current.
    /// </summary>
    public void shop()
    {
        MoneyTxt.text = money.ToString() + "$";
        ShopScreen.SetActive(true);
        currentScreen.SetActive(false);
        selectproduct();
        currentScreen = ShopScreen;
    }

    /// <summary>
    /// The two task lines change only when done; their default text is whatever the scene holds.
    /// </summary>
    public void tasks()
    {
        TasksScreen.SetActive(true);
        currentScreen.SetActive(false);
        currentScreen = TasksScreen;
        if (kettleBought)
        {
            Task1.text = "Купить чайник(ВЫПОЛНЕНО)";
        }
        if (decorBought)
        {
            Task2.text = "Обновить интерьер(ВЫПОЛНЕНО)";
        }
    }

    public void decorScreen()
    {
        DecorScreen.SetActive(true);
        currentScreen.SetActive(false);
        currentScreen = DecorScreen;
    }

    /// <summary>
    /// Toggles the decor preview table each time it is called.
    /// </summary>
    public void chooseDecor()
    {
        if (DecorEndTable.activeSelf)
        {
            DecorEndTable.SetActive(false);
        }
        else
        {
            DecorEndTable.SetActive(true);
        }
    }

    /// <summary>
    /// Costs 5000 with a balance check. Once both decor and the kettle are owned, nextday moves on
    /// to Stage2.
    /// </summary>
    public void buyDecor()
    {
        if (money >= 5000)
        {
            decorBought = true;
            BuyDecorButton.SetActive(false);
            money -= 5000;
            lostmoney += 5000;
        }
        else
        {
            BuyError.SetActive(true);
            currentError = BuyError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
    }

    /// <summary>
    /// Redraws the carousel for selectedproduct. It sets the current, previous and next sprites in
    /// the same order as productNames, with wrap-around (with the kettle owned, the cheapest
    /// coffee's left neighbour is the most expensive tea), and shows the matching category panel.
    /// </summary>
    void selectproduct()
    {
        ShopCurrent.SetActive(false);
        BuyButton.SetActive(true);
        switch (selectedproduct)
        {
            case "kettle":
                CurrentProduct.GetComponent<Image>().sprite = kettle;
                PrevProduct.GetComponent<Image>().sprite = cheesecake;
                NextProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                ShopCurrent = ShopEquipment;
                ProductInfo.text = "Чайник - 3000$";
                if (kettleBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "coffeeTheCheapest":
                CurrentProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                if (!kettleBought)
                {
                    PrevProduct.GetComponent<Image>().sprite = kettle;
                }
                else
                {
                    PrevProduct.GetComponent<Image>().sprite = teaExpensive;
                }
                NextProduct.GetComponent<Image>().sprite = coffeeTolerable;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Самый дешевый кофе – 100$(на пять дней)";
                // All four coffee grades share coffeeLeft, so while any coffee is in stock no
                // coffee grade can be bought; tea works the same way with teaLeft.
                if (coffeeLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "coffeeTolerable":
                CurrentProduct.GetComponent<Image>().sprite = coffeeTolerable;
                PrevProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                NextProduct.GetComponent<Image>().sprite = coffeeMid;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Терпимый кофе – 150$(+ 10% чаевых)(на пять дней)";
                if (coffeeLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "coffeeMid":
                CurrentProduct.GetComponent<Image>().sprite = coffeeMid;
                PrevProduct.GetComponent<Image>().sprite = coffeeTolerable;
                NextProduct.GetComponent<Image>().sprite = coffeeExpensive;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Средний кофе - 200$(+20% чаевых)(на пять дней)";
                if (coffeeLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "coffeeExpensive":
                CurrentProduct.GetComponent<Image>().sprite = coffeeExpensive;
                PrevProduct.GetComponent<Image>().sprite = coffeeMid;
                NextProduct.GetComponent<Image>().sprite = milk;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Дорогой кофе - 250$(+30% чаевых)(на пять дней)";
                if (coffeeLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "milk":
                CurrentProduct.GetComponent<Image>().sprite = milk;
                PrevProduct.GetComponent<Image>().sprite = coffeeExpensive;
                NextProduct.GetComponent<Image>().sprite = cream;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Молоко - 100$(на три дня)";
                if (milkLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "cream":
                CurrentProduct.GetComponent<Image>().sprite = cream;
                PrevProduct.GetComponent<Image>().sprite = milk;
                NextProduct.GetComponent<Image>().sprite = cupcake;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Сливки - 100$(на три дня)";
                if (creamLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "cupcake":
                CurrentProduct.GetComponent<Image>().sprite = cupcake;
                PrevProduct.GetComponent<Image>().sprite = cream;
                NextProduct.GetComponent<Image>().sprite = cheesecake;
                ShopCurrent = ShopShowcase;
                ProductInfo.text = "Кексы - 300$(на три дня)";
                if (cupcakeLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "cheesecake":
                CurrentProduct.GetComponent<Image>().sprite = cheesecake;
                PrevProduct.GetComponent<Image>().sprite = cupcake;
                if (!kettleBought)
                {
                    NextProduct.GetComponent<Image>().sprite = kettle;
                }
                else
                {
                    NextProduct.GetComponent<Image>().sprite = teaTheCheapest;
                }
                ShopCurrent = ShopShowcase;
                ProductInfo.text = "Чизкейк - 300$(на три дня)";
                if (cheesecakeLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "teaTheCheapest":
                CurrentProduct.GetComponent<Image>().sprite = teaTheCheapest;
                PrevProduct.GetComponent<Image>().sprite = cheesecake;
                NextProduct.GetComponent<Image>().sprite = teaTolerable;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Самый дешевый чай – 200$(на пять дней)";
                if (teaLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "teaTolerable":
                CurrentProduct.GetComponent<Image>().sprite = teaTolerable;
                PrevProduct.GetComponent<Image>().sprite = teaTheCheapest;
                NextProduct.GetComponent<Image>().sprite = teaMid;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Терпимый чай – 250$(+ 5% чаевых)(на пять дней)";
                if (teaLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "teaMid":
                CurrentProduct.GetComponent<Image>().sprite = teaMid;
                PrevProduct.GetComponent<Image>().sprite = teaTolerable;
                NextProduct.GetComponent<Image>().sprite = teaExpensive;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Средний чай - 300$(+7% чаевых)(на пять дней)";
                if (teaLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case "teaExpensive":
                CurrentProduct.GetComponent<Image>().sprite = teaExpensive;
                PrevProduct.GetComponent<Image>().sprite = teaMid;
                NextProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Дорогой чай - 350$(+10% чаевых)(на пять дней)";
                if (teaLeft > 0)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
        }
        ShopCurrent.SetActive(true);
    }
    /// <summary>
    /// Each case checks the balance, deducts the price, adds it to lostmoney, marks the item as
    /// bought and sets its stock counter. Stock set here only shows the ingredient buttons from the
    /// next day's Start.
    /// </summary>
    public void Buy()
    {
        switch (selectedproduct)
        {
            case "kettle":
                if (money >= 3000)
                {
                    money -= 3000;
                    lostmoney += 3000;
                    ProductInfo.text += "КУПЛЕНО";
                    kettleBought = true;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                    // Replaces the list with all thirteen items. Kettle stays at index 0, so
                    // selectedproductID still points at it.
                    productNames = new List<string>() { "kettle", "coffeeTheCheapest", "coffeeTolerable", "coffeeMid", "coffeeExpensive", "milk", "cream", "cupcake", "cheesecake", "teaTheCheapest", "teaTolerable", "teaMid", "teaExpensive" };
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "coffeeTheCheapest":
                if (money >= 100)
                {
                    money -= 100;
                    lostmoney += 100;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeLeft = 6;
                    // Remembers the grade so the next day's Start can apply its tip factor.
                    coffeeKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "coffeeTolerable":
                if (money >= 150)
                {
                    money -= 150;
                    lostmoney += 150;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeLeft = 6;
                    coffeeKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "coffeeMid":
                if (money >= 200)
                {
                    money -= 200;
                    lostmoney += 200;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeLeft = 6;
                    coffeeKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "coffeeExpensive":
                if (money >= 250)
                {
                    money -= 250;
                    lostmoney += 250;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeLeft = 6;
                    coffeeKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                {
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "milk":
                if (money >= 100)
                {
                    money -= 100;
                    lostmoney += 100;
                    ProductInfo.text += "КУПЛЕНО";
                    milkLeft = 4;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "cream":
                if (money >= 100)
                {
                    money -= 100;
                    lostmoney += 100;
                    ProductInfo.text += "КУПЛЕНО";
                    creamLeft = 4;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "cupcake":
                if (money >= 300)
                {
                    money -= 300;
                    lostmoney += 300;
                    ProductInfo.text += "КУПЛЕНО";
                    cupcakeLeft = 4;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "cheesecake":
                if (money >= 300)
                {
                    money -= 300;
                    lostmoney += 300;
                    ProductInfo.text += "КУПЛЕНО";
                    cheesecakeLeft = 4;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "teaTheCheapest":
                if (money >= 200)
                {
                    money -= 200;
                    lostmoney += 200;
                    ProductInfo.text += "КУПЛЕНО";
                    teaLeft = 6;
                    teaKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "teaTolerable":
                if (money >= 250)
                {
                    money -= 250;
                    lostmoney += 250;
                    ProductInfo.text += "КУПЛЕНО";
                    teaLeft = 6;
                    teaKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "teaMid":
                if (money >= 300)
                {
                    money -= 300;
                    lostmoney += 300;
                    ProductInfo.text += "КУПЛЕНО";
                    teaLeft = 6;
                    teaKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
            case "teaExpensive":
                if (money >= 350)
                {
                    money -= 350;
                    lostmoney += 350;
                    ProductInfo.text += "КУПЛЕНО";
                    teaLeft = 6;
                    teaKind = selectedproduct;
                    BuyButton.SetActive(false);
                    MoneyTxt.text = money.ToString() + "$";
                }
                else 
                { 
                    BuyError.SetActive(true);
                    currentError = BuyError;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                }
                break;
        }
    }

    /// <summary>
    /// Steps forward through productNames and wraps to 0. With the nine-item list, index 8 goes to
    /// 9 and then to 0.
    /// </summary>
    public void nextproduct()
    {
        selectedproductID += 1;
        if (selectedproductID > productNames.Count - 1) 
        { 
            selectedproductID = 0;
        }
        selectedproduct = productNames[selectedproductID];
        selectproduct();
    }

    /// <summary>
    /// Steps back and wraps to the last index, for example from 0 to 12 with the full list.
    /// </summary>
    public void prevproduct()
    {
        selectedproductID -= 1;
        if (selectedproductID < 0)
        {
            selectedproductID = productNames.Count - 1;
        }
        selectedproduct = productNames[selectedproductID];
        selectproduct();
    }

    /// <summary>
    /// Ends the day: increments the day, saves every value under the new day's keys and loads the
    /// stage scene, whose Start reads them back.
    /// </summary>
    public void nextday()
    {
        currentday += 1;
        PlayerPrefs.SetInt("CurrentDay", currentday);
        PlayerPrefs.SetInt("MoneyDay" + currentday.ToString(), money);

        if (scaredboy)
        {
            PlayerPrefs.SetInt("ScaredBoyDay" + currentday.ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt("ScaredBoyDay" + currentday.ToString(), 0);
        }

        // Stock is saved one lower; see the stock counters for how long a purchase lasts.
        PlayerPrefs.SetInt("coffeeLeftDay" + currentday.ToString(), coffeeLeft - 1);
        PlayerPrefs.SetInt("teaLeftDay" + currentday.ToString(), teaLeft - 1);
        PlayerPrefs.SetString("coffeeKindDay" + currentday.ToString(), coffeeKind);
        PlayerPrefs.SetString("teaKindDay" + currentday.ToString(), teaKind);
        PlayerPrefs.SetInt("milkLeftDay" + currentday.ToString(), milkLeft - 1);
        PlayerPrefs.SetInt("creamLeftDay" + currentday.ToString(), creamLeft - 1);
        PlayerPrefs.SetInt("cupcakeLeftDay" + currentday.ToString(), cupcakeLeft - 1);
        PlayerPrefs.SetInt("cheesecakeLeftDay" + currentday.ToString(), cheesecakeLeft - 1);
        if (kindness)
        {
            PlayerPrefs.SetInt("kindnessDay" + currentday.ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt("kindnessDay" + currentday.ToString(), 0);
        }
        PlayerPrefs.SetInt("MajorAddictionDay" + currentday.ToString(), MajorAddiction);
        PlayerPrefs.SetInt("ClerkAddictionDay" + currentday.ToString(), ClerkAddiction);
        PlayerPrefs.SetInt("WomanAddictionDay" + currentday.ToString(), WomanAddiction);
        PlayerPrefs.SetInt("BimbaAddictionDay" + currentday.ToString(), BimbaAddiction);
        PlayerPrefs.SetInt("WifeAddictionDay" + currentday.ToString(), WifeAddiction);
        PlayerPrefs.SetInt("SonAddictionDay" + currentday.ToString(), SonAddiction);
        PlayerPrefs.SetInt("TiredGirlAddictionDay" + currentday.ToString(), TiredGirlAddiction);
        PlayerPrefs.SetInt("MajorLoyaltyDay" + currentday.ToString(), MajorLoyalty);
        PlayerPrefs.SetInt("WomanLoyaltyDay" + currentday.ToString(), WomanLoyalty);
        PlayerPrefs.SetInt("ClerkLoyaltyDay" + currentday.ToString(), ClerkLoyalty);
        PlayerPrefs.SetInt("BimbaLoyaltyDay" + currentday.ToString(), BimbaLoyalty);
        PlayerPrefs.SetInt("WifeLoyaltyDay" + currentday.ToString(), WifeLoyalty);
        PlayerPrefs.SetInt("SonLoyaltyDay" + currentday.ToString(), SonLoyalty);
        if (kettleBought)
        {
            PlayerPrefs.SetInt("kettleBoughtDay" + currentday.ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt("kettleBoughtDay" + currentday.ToString(), 0);
        }
        if (decorBought)
        {
            PlayerPrefs.SetInt("decorBoughtDay" + currentday.ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt("decorBoughtDay" + currentday.ToString(), 0);
        }
        // A frightened or addicted boy also closes the date route from the next day on.
        if (NoRomanRoute || scaredboy)
        {
            PlayerPrefs.SetInt("NoRomanRouteDay" + currentday.ToString(), 1);
        }
        else
        {
            PlayerPrefs.SetInt("NoRomanRouteDay" + currentday.ToString(), 0);
        }
        // Warnings and the day streak are stored under fixed keys, not per-day keys, so they carry
        // across all days.
        PlayerPrefs.SetInt("warnings", warnings);
        // A day with no addictions extends the streak. For example, 4 becomes 5, and the next
        // Start shows the informant warning; any addiction resets it to 0.
        if (addictedcount == 0)
        {
            PlayerPrefs.SetInt("dayswithoutaddicted", dayswithoutaddicted + 1);
        }
        else
        {
            PlayerPrefs.SetInt("dayswithoutaddicted", 0);
        }

        // Owning both the kettle and the decor moves the game to the Stage2 scene; otherwise
        // Stage1 reloads for the new day.
        if (decorBought && kettleBought)
        {
            PlayerPrefs.SetInt("StageNumberDay" + currentday.ToString(), 2);
            SceneManager.LoadScene("Stage2");
        }
        else
        {
            PlayerPrefs.SetInt("StageNumberDay" + currentday.ToString(), 1);
            SceneManager.LoadScene("Stage1");
        }
    }

    /// <summary>
    /// Relies on currentError having been set by whichever error panel was opened last.
    /// </summary>
    public void CloseError()
    {
        currentError.SetActive(false);
        currentError = null;
    }
}
