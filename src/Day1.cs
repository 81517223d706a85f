/*
 * Runs one in-game day of a coffee shop scene as a single Unity component. Update drives a small
 * state machine over the entering, leaving, order and Boy-addiction flags. A client walks from a
 * spawn point to the counter, a click opens the cook screen, and the player assembles three
 * ingredients and picks a reply. The player then either clicks the cup while the client is
 * distracted or lets it time out, and the client walks off so Client can call the next one. Money,
 * tips, spending, addiction counts and warnings are shared fields changed by the reply, cup, event
 * and shop handlers. After six visits the decor screen opens, and nextday saves the state to
 * PlayerPrefs and loads the next scene once a machine and a coffee are bought.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Day1 : MonoBehaviour
{
    /// <summary>
    /// Index into targets of the point the client is walking toward: 1 on the way in, 2 on the way
    /// out. Reaching 2 ends the walk in, and reaching 3 ends the walk out and resets it to 1.
    /// </summary>
    private int targnum = 1;
    [SerializeField]
    private GameObject clientObj;
    [SerializeField]
    private GameObject speechBubble;
    /// <summary>
    /// Walk points read by Update: targets[0] is where a client reappears, targets[1] is the
    /// counter and targets[2] is the exit, so at least three entries are needed.
    /// </summary>
    [SerializeField]
    private GameObject[] targets;
    [SerializeField]
    private GameObject Answer;
    [SerializeField]
    private GameObject Flirt;
    [SerializeField]
    private GameObject ClientScreen;
    [SerializeField]
    private GameObject CookScreen;
    [SerializeField]
    private GameObject DecorScreen;
    [SerializeField]
    private GameObject ShopScreen;
    [SerializeField]
    private GameObject TasksScreen;
    /// <summary>
    /// One icon per ingredient added by ThreeInOne; indices 0 to 2 are used, so three entries are
    /// needed.
    /// </summary>
    [SerializeField]
    private GameObject[] Ingredients;
    /// <summary>
    /// ThreeInOne lights two bars per ingredient, so three ingredients use indices 0 to 5 and the
    /// array needs six entries.
    /// </summary>
    [SerializeField]
    private GameObject[] Bars;
    /// <summary>
    /// Distance per second passed to Vector2.MoveTowards for both the walk in and the walk out.
    /// </summary>
    [SerializeField]
    private float AnimSpeed;
    [SerializeField]
    private TMP_Text MoneyTxt;
    [SerializeField]
    private GameObject Account;
    [SerializeField]
    private TMP_Text Earned;
    [SerializeField]
    private TMP_Text Tips;
    [SerializeField]
    private TMP_Text Lost;
    [SerializeField]
    private TMP_Text Total;
    [SerializeField]
    private TMP_Text ProductInfo;
    [SerializeField]
    private TMP_Text Task1;
    [SerializeField]
    private TMP_Text Task2;
    /// <summary>
    /// Seconds the cup stays clickable before the client leaves unserved; measured by drugtimer.
    /// </summary>
    [SerializeField]
    private float NoAttentionTime;
    /// <summary>
    /// Seconds after scene start before the DayNumber banner is hidden.
    /// </summary>
    [SerializeField]
    private float DayNumTime;
    /// <summary>
    /// Seconds between the two steps of the Boy's reaction once he has been drugged.
    /// </summary>
    [SerializeField]
    private float BoyTime;
    /// <summary>
    /// Pause in seconds before a leaving client starts walking to the exit.
    /// </summary>
    [SerializeField]
    private float WaitingTime;
    [SerializeField]
    private TMP_Text Speech;
    [SerializeField]
    private GameObject BuyButton;
    [SerializeField]
    private Sprite Major;
    [SerializeField]
    private Sprite MajorAgression;
    [SerializeField]
    private Sprite MajorAddiction1;
    [SerializeField]
    private Sprite MajorFFA1;
    [SerializeField]
    private Sprite MajorAgressionAddiction1;
    [SerializeField]
    private Sprite Boy;
    [SerializeField]
    private Sprite BoyFlirt;
    [SerializeField]
    private Sprite BoyFriendly;
    [SerializeField]
    private Sprite BoyAgression;
    [SerializeField]
    private Sprite BoyAddiction1;
    [SerializeField]
    private Sprite BoyAddiction2;
    [SerializeField]
    private Sprite Woman;
    [SerializeField]
    private Sprite WomanAddiction1;
    [SerializeField]
    private Sprite Clerk;
    [SerializeField]
    private Sprite ClerkFlirt;
    [SerializeField]
    private Sprite ClerkFriendly;
    [SerializeField]
    private Sprite ClerkAgression;
    [SerializeField]
    private Sprite ClerkAddiction1;
    [SerializeField]
    private Sprite ClerkFlirtAddiction1;
    [SerializeField]
    private Sprite ClerkFriendlyAddiction1;
    [SerializeField]
    private Sprite ClerkAgressionAddiction1;
    [SerializeField]
    private Sprite machine;
    [SerializeField]
    private Sprite coffeeTheCheapest;
    [SerializeField]
    private Sprite coffeeTolerable;
    [SerializeField]
    private Sprite coffeeMid;
    [SerializeField]
    private Sprite coffeeExpensive;
    [SerializeField]
    private Sprite milk;
    [SerializeField]
    private Sprite cream;
    [SerializeField]
    private AudioClip EndMusic;
    [SerializeField]
    private AudioClip BGM;
    [SerializeField]
    private AudioClip Bell;
    [SerializeField]
    private AudioClip Error;
    [SerializeField]
    private AudioClip voicemale1funny1;
    [SerializeField]
    private AudioClip voicemale1neutral1;
    [SerializeField]
    private AudioClip voicemale1question1;
    [SerializeField]
    private AudioClip voicefemale1womanordering;
    [SerializeField]
    private AudioClip voicemale2flirt1;
    [SerializeField]
    private AudioClip voicemale2neutral1;
    [SerializeField]
    private AudioClip voicemale2neutral2;
    [SerializeField]
    private AudioClip voicemale2agression1;
    [SerializeField]
    private GameObject eventWindow;
    [SerializeField]
    private TMP_Text eventText;
    [SerializeField]
    private GameObject OKbutton;
    [SerializeField]
    private GameObject Options;
    [SerializeField]
    private GameObject Cup;
    [SerializeField]
    private GameObject NDError;
    [SerializeField]
    private GameObject BuyError;
    [SerializeField]
    private GameObject CookError;
    [SerializeField]
    private GameObject ImportantMachine;
    [SerializeField]
    private GameObject ImportantCoffee;
    [SerializeField]
    private GameObject ShopShowcase;
    [SerializeField]
    private GameObject ShopIngredients;
    [SerializeField]
    private GameObject ShopEquipment;
    [SerializeField]
    private GameObject CurrentProduct;
    [SerializeField]
    private GameObject PrevProduct;
    [SerializeField]
    private GameObject NextProduct;
    [SerializeField]
    private GameObject settingsMenu;
    [SerializeField]
    private GameObject MusicManager;
    /// <summary>
    /// Warning window filled by cup(). While it is active, clicks don't take an order and no new
    /// client is called.
    /// </summary>
    [SerializeField]
    private GameObject Message;
    [SerializeField]
    private TMP_Text MessageText;
    [SerializeField]
    private GameObject DayNumber;
    [SerializeField]
    private GameObject SoundM;
    private GameObject ShopCurrent;
    /// <summary>
    /// For events with choices this marks that the first choice was taken. For event 2 it marks
    /// that the check has already been rolled, so the next OK moves on.
    /// </summary>
    private bool option1;
    private int clientID;
    private int eventID;
    /// <summary>
    /// Starting cash; account subtracts it when working out the day's earnings.
    /// </summary>
    private int startmoney = 5000;
    private int tips = 0;
    private int money;
    /// <summary>
    /// Running total of money spent on events and shop items. It is raised wherever money is paid
    /// out, so account can add it back and show gross earnings.
    /// </summary>
    private int lostmoney = 0;
    /// <summary>
    /// Pool that Client draws from. Event and Boy can be removed during the day, so later picks
    /// only see the names that remain.
    /// </summary>
    private List<string> clientNames;
    /// <summary>
    /// Shop carousel order. nextproduct and prevproduct step through it with wraparound, and the
    /// neighbour sprites in selectproduct follow the same order.
    /// </summary>
    private List<string> productNames;
    /// <summary>
    /// selectedproductID and selectedproduct must name the same entry of productNames; both start
    /// at Machine, entry 0.
    /// </summary>
    private int selectedproductID = 0;
    private string selectedproduct = "Machine";
    private bool machineBought = false;
    private bool coffeeBought = false;
    private bool milkBought = false;
    private bool creamBought = false;
    /// <summary>
    /// Update reads entering, leaving and order in that priority, so only one phase runs per frame
    /// even if two are set.
    /// </summary>
    private bool entering = false;
    private bool leaving = false;
    /// <summary>
    /// Time the cup has been showing. done resets it so each serving gets the full NoAttentionTime.
    /// </summary>
    private float drugtimer = 0f;
    private float boytimer = 0f;
    private float waitingtimer = 0f;
    private float daynumtimer = 0f;
    private bool order = false;
    /// <summary>
    /// True when the last reply distracted the client. This is the only state in which clicking the
    /// cup counts as a dose rather than ending the game.
    /// </summary>
    private bool noattention = false;
    /// <summary>
    /// Times each client has been drugged today; a value above 1 triggers the repeat-client warning
    /// in cup().
    /// </summary>
    private int MajorAddiction = 0;
    private int ClerkAddiction = 0;
    private int WomanAddiction = 0;
    /// <summary>
    /// Bimba, Wife and Son counters and loyalties are never changed in this class, so nextday saves
    /// their starting values.
    /// </summary>
    private int BimbaAddiction = 0;
    private int WifeAddiction = 0;
    private int SonAddiction = 0;
    /// <summary>
    /// Set when the Boy is drugged; Update then runs his two-step reaction and clears it when he
    /// starts leaving.
    /// </summary>
    private bool BoyAddiction = false;
    /// <summary>
    /// Set once the Boy has been scared off or drugged. He is then out of clientNames, and the flag
    /// is saved for day two.
    /// </summary>
    private bool scaredboy = false;
    private int boyReaction = 0;
    /// <summary>
    /// Drugged clients counted today. The Boy's case in cup() cancels its own increment, so he
    /// never adds to it.
    /// </summary>
    private int addictedcount = 0;
    /// <summary>
    /// Warnings issued so far. Once it passes 4, closing the message loads the fired scene, and
    /// nextday saves it as is.
    /// </summary>
    private int warnings = 0;
    /// <summary>
    /// Never changed in this class, so nextday can only write 1 or 0 for the streak.
    /// </summary>
    private int dayswithoutaddicted = 0;
    /// <summary>
    /// Name of the client being served, copied from clientNames; the reply and cup handlers switch
    /// on it.
    /// </summary>
    private string orderer = "";
    /// <summary>
    /// Product name of the coffee bought; saved for day two.
    /// </summary>
    private string coffeeKind = "";
    private int ingrnum = 0;
    private int barnum = 0;
    /// <summary>
    /// Visits started today, the event included; once it reaches 6, Client ends the day instead of
    /// calling someone.
    /// </summary>
    private int amountofclients;
    /// <summary>
    /// Error panel shown last, so CloseError knows which one to hide.
    /// </summary>
    private GameObject currentError;
    /// <summary>
    /// Screen that shop, tasks and Menu hide before showing their own; it is first set when Client
    /// ends the day or when account runs.
    /// </summary>
    private GameObject currentScreen;
    private bool kindness = false;
    /// <summary>
    /// Set by the Boy's friendly or aggressive reply; nextday also treats a scared Boy as closing
    /// this route.
    /// </summary>
    private bool NoRomanRoute = false;
    /// <summary>
    /// Starting loyalty per client. Event choices can lower the Major, Woman and Clerk values, and
    /// nextday saves all six.
    /// </summary>
    private int MajorLoyalty = 1;
    private int WomanLoyalty = 2;
    private int ClerkLoyalty = 1;
    private int BimbaLoyalty = 4;
    private int WifeLoyalty = 3;
    private int SonLoyalty = 2;


    // Start is called before the first frame update
    void Start()
    {
        // These strings are matched by the switch statements in Client, flirt, friendly, agression
        // and cup, so a name change must be made in all of them.
        clientNames = new List<string> { "Event", "Major", "Boy", "Woman", "Clerk" };
        // Order must match the previous and next sprites set in selectproduct, or the carousel
        // shows the wrong neighbours.
        productNames = new List<string> { "Machine", "coffeeTheCheapest", "coffeeTolerable", "coffeeMid", "coffeeExpensive", "milk", "cream" };
        money = startmoney;
        // selectproduct deactivates ShopCurrent before choosing a new panel, so it must not be
        // null on the first shop visit.
        ShopCurrent = ShopEquipment;
        MusicManager.GetComponent<AudioSource>().clip = BGM; MusicManager.GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
        // Once DayNumTime has passed the timer stops growing and the banner is hidden again every
        // frame.
        if (daynumtimer < DayNumTime)
            daynumtimer += Time.deltaTime;
        else
            DayNumber.SetActive(false);
        // Two steps after the Boy is drugged. Example with BoyTime 2: drugged at t=0, his sprite
        // changes near t=2, and he starts leaving near t=4.
        if (BoyAddiction)
        {
            scaredboy = true;
            // Removing him every frame has no further effect after the first time, because
            // List.Remove returns false when the name is gone.
            clientNames.Remove("Boy");
            boytimer += Time.deltaTime;
            if (boytimer > BoyTime)
            {
                boytimer = 0f;
                if (boyReaction == 0)
                {
                    boyReaction++;
                    clientObj.GetComponent<Image>().sprite = BoyAddiction2;
                }
                else
                {
                    leaving = true;
                    BoyAddiction = false;
                }
            }
        }
        // Checked every frame, so any payment that pushes money below zero ends the game. Buy
        // refuses purchases it can't cover, so only event costs can cause this.
        if (money < 0)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("NoMoneyGameOver");
        }
        // The player has NoAttentionTime to click the cup. If they don't, the client leaves and
        // noattention is cleared so the distraction can't carry over to the next client.
        if (Cup.activeSelf)
        {
            drugtimer += Time.deltaTime;
            if (drugtimer > NoAttentionTime)
            {
                Cup.SetActive(false);
                leaving = true;
                noattention = false;
                drugtimer = 0f;
            }
        }
        // Walk in: the client moves toward targets[targnum] until within 2 units, then targnum
        // advances. It starts at 1, so reaching the counter makes it 2, and the order bubble
        // appears in that same frame.
        if (entering)
        {
            if (Vector2.Distance(clientObj.transform.position, targets[targnum].transform.position) > 2)
            {
                clientObj.transform.position = Vector2.MoveTowards(clientObj.transform.position, targets[targnum].transform.position, Time.deltaTime * AnimSpeed);
            }
            else
            {
                targnum++;
            }
            if (targnum == 2)
            {
                entering = false;
                speechBubble.SetActive(true);
                order = true;
            }
        }
        else if (leaving)
        {
            // Walk out: wait WaitingTime first, then move to targets[2]; arriving there makes
            // targnum 3.
            if (waitingtimer < WaitingTime)
                waitingtimer += Time.deltaTime;
            else
            {
                if (Vector2.Distance(clientObj.transform.position, targets[targnum].transform.position) > 2)
                {
                    clientObj.transform.position = Vector2.MoveTowards(clientObj.transform.position, targets[targnum].transform.position, Time.deltaTime * AnimSpeed);
                }
                else
                {
                    targnum++;
                }
                // Resets for the next visit by jumping back to the spawn point. If the warning
                // message is open the next client is not called here, and CloseMessage calls it
                // instead since leaving is already false.
                if (targnum == 3)
                {
                    leaving = false;
                    waitingtimer = 0;
                    targnum = 1;
                    clientObj.transform.position = targets[0].transform.position;
                    if (!Message.activeSelf)
                        Client();
                }
            }
        }
        else if (order)
        {
            // A click or Space takes the order only while neither the settings menu nor the
            // warning message is open.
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
    /// <summary>
    /// Runs when the warning message is closed. Up to 4 warnings the day goes on: the next customer
    /// comes now, or at the exit while the served one is still on the way out. The 5th warning
    /// loads the fired game-over scene, which matches the message cup() shows once 4 - warnings
    /// goes negative.
    /// </summary>
    public void CloseMessage()
    {
        if (warnings <= 4)
        {
            Message.SetActive(false);
            // A drugged Boy sets leaving only later in Update, so while his reaction runs the next
            // client is left to Update's leaving branch.
            if (!leaving && !BoyAddiction)
                Client();
        }
        else
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
            SceneManager.LoadScene("FiredGameOver");
        }
    }
    private void Client()
    {
        // A day has six visits; a seventh call goes to the else branch and closes the day.
        if (amountofclients < 6)
        {
            SoundM.GetComponent<AudioSource>().PlayOneShot(Bell);
            amountofclients++;
            // Draws uniformly from the current pool. Example: with all five names Next(0, 5) gives
            // 0 to 4; after Event and Boy are removed it draws from three names.
            System.Random rnd = new System.Random();
            clientID = rnd.Next(0, clientNames.Count);
            orderer = clientNames[clientID];
            switch (orderer)
            {
                // The event counts as a visit but nobody walks in. Removing it from the pool
                // allows at most one event per day, and the event's OK button calls Client for the
                // next visit.
                case ("Event"):
                    RandomEvent(); clientNames.Remove("Event");
                    return;
                case ("Major"):
                    // The sprite shows whether this client was already drugged earlier today.
                    if (MajorAddiction == 0)
                        clientObj.GetComponent<Image>().sprite = Major;
                    else
                        clientObj.GetComponent<Image>().sprite = MajorAddiction1;
                    Speech.text = "У вас здесь так нишево! Хочу кофе со вкусом нищеты";
                    SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral1);
                    break;
                case ("Boy"):
                    clientObj.GetComponent<Image>().sprite = Boy;
                    Speech.text = "Кофе, пожалуйста";
                    SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1neutral1);
                    break;
                case ("Woman"):
                    if (WomanAddiction == 0)
                        clientObj.GetComponent<Image>().sprite = Woman;
                    else
                        clientObj.GetComponent<Image>().sprite = WomanAddiction1;
                    Speech.text = "Что угодно, только быстрей";
                    SoundM.GetComponent<AudioSource>().PlayOneShot(voicefemale1womanordering);
                    break;
                case ("Clerk"):
                    if (ClerkAddiction == 0)
                        clientObj.GetComponent<Image>().sprite = Clerk;
                    else
                        clientObj.GetComponent<Image>().sprite = ClerkAddiction1;
                    Speech.text = "К-кофе… Меня все устроит…";
                    SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral2);
                    break;
            }
            // Starts the walk in; Update moves the client from here on.
            entering = true;
        }
        else
        {
            // While the warning message is open this does nothing. Closing it calls Client again,
            // which reaches this branch with the message hidden and ends the day.
            if (!Message.activeSelf)
            {
                ClientScreen.SetActive(false);
                DecorScreen.SetActive(true);
                currentScreen = DecorScreen;
                MusicManager.GetComponent<AudioSource>().clip = EndMusic; MusicManager.GetComponent<AudioSource>().Play();
            }
        }

    }
    private void RandomEvent()
    {
        // Cleared for every new event, because Option1, Option2 and OK read it for this event
        // only.
        option1 = false;
        System.Random rnd = new System.Random();
        // The upper bound of Next is exclusive, so eventID is 0 to 4. Event 2 shows only the OK
        // button; the others show the two choice buttons.
        eventID = rnd.Next(0, 5);
        switch (eventID)
        {
            case (0):
                eventText.text = "У тебя ТАРАКАНЫ(вроде бы)\r\n1) \tВызвать дезинсекцию (- 500)\r\n2) \tКупить средство от тараканов (- 100)";
                Options.SetActive(true);
                break;
            case (1):
                eventText.text = "Пришел СЭС и, кажется, у тебя проблемы…\r\n1) \tДать взятку (- 500)\r\n2) \tПоражение";
                Options.SetActive(true);
                break;
            case (2):
                eventText.text = "Тебя проверяют. Исход проверки…";
                OKbutton.SetActive(true);
                break;
            case (3):
                eventText.text = "Поставщик привез плохое зерно. Варить и рисковать лояльностью или вылить и потерять деньги?\r\n1) \tВарить из того, что есть\r\n2) \tВылить (- 100)\r\n";
                Options.SetActive(true);
                break;
            case (4):
                eventText.text = "У тебя просит помощи нищая, посмотрим, ударили ли деньги тебе в голову.\r\n1) \tДать денег(- 200)\r\n2) \tПопросить ее уйти\r\n";
                Options.SetActive(true);
                break;
        }
        eventWindow.SetActive(true);
    }
    /// <summary>
    /// First choice of the current event. Event 2 has no choice buttons and so no case here. The
    /// others change money, loyalty or kindness, then switch to the OK button, which continues the
    /// day.
    /// </summary>
    public void Option1()
    {
        option1 = true;
        Options.SetActive(false);
        OKbutton.SetActive(true);
        switch (eventID)
        {
            case (0):
                eventText.text = "Проблема решена.";
                // Every payment is also added to lostmoney so account can add it back. Money is
                // not checked first, so this can make it negative, and Update then ends the game.
                money -= 500;
                lostmoney += 500;
                break;
            case (1):
                eventText.text = "Проблема решена.";
                money -= 500;
                lostmoney += 500;
                break;
            case (3):
                eventText.text = "Клиентам это не понравится.";
                // Keeping the bad beans costs loyalty with the three regular clients instead of
                // money.
                MajorLoyalty--;
                WomanLoyalty--;
                ClerkLoyalty--;
                break;
            case (4):
                eventText.text = "Ты добрый человек.";
                // kindness is saved by nextday as the Day2 kindness flag.
                kindness = true;
                money -= 200;
                lostmoney += 200;
                break;
        }
    }
    public void Option2()
    {
        Options.SetActive(false);
        OKbutton.SetActive(true);
        switch (eventID)
        {
            case (0):
                // The cheap fix works only when Next(0, 9) returns 0 out of 0 to 8, a 1 in 9
                // chance. It costs 100 either way, and failure lowers loyalty like event 3's first
                // choice.
                System.Random nextopportunity = new System.Random();
                if (nextopportunity.Next(0, 9) == 0)
                {
                    eventText.text = "Проблема решена.";
                    option1 = true;
                }
                else
                {
                    eventText.text = "У ТЕБЯ ВСЕ ЕЩЕ ЕСТЬ ТАРАКАНЫ";
                    MajorLoyalty--;
                    WomanLoyalty--;
                    ClerkLoyalty--;
                }
                money -= 100;
                    lostmoney += 100;
                break;
            case (1):
                // Refusing the bribe ends the game at once.
                SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                SceneManager.LoadScene("CaughtGameOver");
                break;
            case (3):
                eventText.text = "Проблема решена.";
                money -= 100;
                lostmoney += 100;
                break;
            case (4):
                eventText.text = "Ты злой человек.";
                break;
        }
    }
    public void OK()
    {
        // Event 2 takes two presses of OK. The first press rolls the check with a 1 in 9 chance of
        // game over and sets option1; the second press continues the day.
        if (eventID == 2)
        {
            if (!option1)
            {
                System.Random nextopportunity = new System.Random();
                if (nextopportunity.Next(0, 9) == 0)
                {
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                    SceneManager.LoadScene("CaughtGameOver");
                }
                else
                    eventText.text = "Можешь выдохнуть, пронесло.";
                option1 = true;
            }
            else
            {
                Client();
                eventWindow.SetActive(false);
            }
        }
        else
        {
            // For every other event the chosen option has already taken effect, so OK calls the
            // next visit and closes the window.
            Client();
            eventWindow.SetActive(false);
        }
    }
    /// <summary>
    /// Opened by Update once an order is taken; done later switches back to the client screen.
    /// </summary>
    private void Cook()
    {
        CookScreen.SetActive(true);
        ClientScreen.SetActive(false);
    }
    /// <summary>
    /// Each press adds one ingredient icon and two progress bars. Example: the third press shows
    /// Ingredients[2], Bars[4] and Bars[5]; a fourth press shows the cook error instead.
    /// </summary>
    public void ThreeInOne()
    {
        if (ingrnum < 3)
        {
            Ingredients[ingrnum].SetActive(true);
            ingrnum++;
            Bars[barnum].SetActive(true);
            barnum++;
            Bars[barnum].SetActive(true);
            barnum++;
        }
        else
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }

    }
    /// <summary>
    /// Uses the counters from ThreeInOne as bounds, so only the icons and bars that were turned on
    /// are hidden. Both counters then return to 0 so the next drink starts empty.
    /// </summary>
    public void clear()
    {
        for (int counter = 0; counter < ingrnum; counter++)
        {
            Ingredients[counter].SetActive(false);
        }
        ingrnum = 0;
        for (int counter = 0; counter < barnum; counter++)
        {
            Bars[counter].SetActive(false);
        }
        barnum = 0;
    }
    public void done()
    {
        // A drink is accepted only with exactly three ingredients; any other count shows the cook
        // error.
        if (ingrnum == 3)
        {
            // Resets the cup timer so the Cup shown after the reply gets the full NoAttentionTime.
            drugtimer = 0f;
            ClientScreen.SetActive(true);
            CookScreen.SetActive(false);
            Answer.SetActive(true);
            // The Woman has no case in flirt, so her flirt button is hidden.
            if (orderer == "Woman")
                Flirt.SetActive(false);
            else
                Flirt.SetActive(true);
            clear();
            // The 50 paid per drink goes into money only; account counts it inside the earnings
            // figure.
            money += 50;
        }
        else
        {
            CookError.SetActive(true);
            currentError = CookError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
    }
    /// <summary>
    /// Each reply handler sets the sprite, voice, tips and noattention for the current client, then
    /// swaps the reply panel for the cup, which starts the timer in Update. Any client left with
    /// noattention false here gets the player caught if the cup is clicked.
    /// </summary>
    public void flirt()
    {
        switch (orderer)
        {
            case ("Major"):
                // Tips go into both tips and money, so they show on their own line and in the
                // total.
                tips += 300;
                money += 300;
                noattention = true;
                if (MajorAddiction > 0)
                    clientObj.GetComponent<Image>().sprite = MajorFFA1;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2flirt1);
                break;
            case ("Boy"):
                noattention = true;
                clientObj.GetComponent<Image>().sprite = BoyFlirt;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1question1);
                break;
            case ("Clerk"):
                noattention = true;
                if (ClerkAddiction == 0)
                    clientObj.GetComponent<Image>().sprite = ClerkFlirt;
                else
                    clientObj.GetComponent<Image>().sprite = ClerkFlirtAddiction1;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1question1);
                break;
        }
        Answer.SetActive(false);
        Cup.SetActive(true);
    }
    /// <summary>
    /// Same pattern as flirt. Here the Boy is not distracted and his route flag is closed, and the
    /// Woman case changes neither sprite nor voice.
    /// </summary>
    public void friendly()
    {
        switch (orderer)
        {
            case ("Major"):
                tips += 200;
                money += 200;
                noattention = true;
                if (MajorAddiction > 0)
                    clientObj.GetComponent<Image>().sprite = MajorFFA1;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral1);
                break;
            case ("Boy"):
                clientObj.GetComponent<Image>().sprite = BoyFriendly;
                NoRomanRoute = true;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale1funny1);
                break;
            case ("Woman"):
                noattention = true;
                break;
            case ("Clerk"):
                tips += 100;
                money += 100;
                noattention = true;
                if (ClerkAddiction == 0)
                    clientObj.GetComponent<Image>().sprite = ClerkFriendly;
                else
                    clientObj.GetComponent<Image>().sprite = ClerkFriendlyAddiction1;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral2);
                break;
        }

        Answer.SetActive(false);
        Cup.SetActive(true);
    }
    /// <summary>
    /// The Major, Woman and Clerk are distracted by rudeness, but the Boy is not.
    /// </summary>
    public void agression()
    {
        switch (orderer)
        {
            case ("Major"):
                noattention = true;
                if (MajorAddiction == 0)
                    clientObj.GetComponent<Image>().sprite = MajorAgression;
                else
                    clientObj.GetComponent<Image>().sprite = MajorAgressionAddiction1;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2agression1);
                break;
            // The Boy is scared off: he is removed from the pool for the rest of the day. He is
            // not distracted, so clicking the cup ends the game.
            case ("Boy"):
                clientObj.GetComponent<Image>().sprite = BoyAgression;
                NoRomanRoute = true;
                clientNames.Remove("Boy");
                scaredboy = true;
                break;
            case ("Woman"):
                noattention = true;
                break;
            case ("Clerk"):
                noattention = true;
                if (ClerkAddiction == 0)
                    clientObj.GetComponent<Image>().sprite = ClerkAgression;
                else
                    clientObj.GetComponent<Image>().sprite = ClerkAgressionAddiction1;
                SoundM.GetComponent<AudioSource>().PlayOneShot(voicemale2neutral2);
                break;
        }
        Answer.SetActive(false);
        Cup.SetActive(true);
    }
    /// <summary>
    /// Clicked cup: a distracted client gets a dose and may trigger a warning; a client who is
    /// watching gets the player caught.
    /// </summary>
    public void cup()
    {
        if (noattention)
        {
            // co holds this client's dose count after this click; it stays 0 for the Boy, so he
            // never triggers the repeat warning.
            int co = 0;
            Cup.SetActive(false);
            noattention = false;
            switch (orderer)
            {
                case ("Major"):
                    leaving = true;
                    MajorAddiction++;
                    co = MajorAddiction;
                    clientObj.GetComponent<Image>().sprite = MajorAddiction1;
                    break;
                // The Boy does not set leaving here; Update's Boy branch does that after his
                // reaction. His decrement cancels the shared increment below, so he never counts
                // toward addictedcount.
                case ("Boy"):
                    clientObj.GetComponent<Image>().sprite = BoyAddiction1;
                    BoyAddiction = true;
                    SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
                    addictedcount--;
                    break;
                case ("Woman"):
                    leaving = true;
                    WomanAddiction++;
                    co = WomanAddiction;
                    clientObj.GetComponent<Image>().sprite = WomanAddiction1;
                    break;
                case ("Clerk"):
                    leaving = true;
                    ClerkAddiction++;
                    co = ClerkAddiction;
                    clientObj.GetComponent<Image>().sprite = ClerkAddiction1;
                    break;
            }
            // Each dose beyond two clients in a day earns a warning; otherwise a second dose to
            // the same client does. Only one warning is given per click. Example: a third
            // different client makes addictedcount 3 and warnings 1, and the message shows 3 left.
            addictedcount++;
            if (addictedcount > 2)
            {
                warnings++;
                // At warnings 5, 4 - warnings is -1, so the dismissal text is shown and
                // CloseMessage then loads the fired scene.
                if ((4 - warnings) < 0)
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, вы явно не чтите наших правил, вы снимаетесь с этой миссии.";
                    Message.SetActive(true);
                }
                else
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, не стоит подсаживать больше двух клиентов за смену. Осталось предупреждений: " + (4 - warnings).ToString();
                    Message.SetActive(true);
                }


            }
            else if (co > 1)
            {
                warnings++;
                if ((4 - warnings) < 0)
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, вы явно не чтите наших правил, вы снимаетесь с этой миссии.";
                    Message.SetActive(true);
                }
                else
                {
                    MessageText.text = "От ИНФОРМАТОРА:\r\nУважаемый БАРИСТА, не стоит подсаживать одного и того же клиента два раза за смену. Осталось предупреждений: " + (4 - warnings).ToString();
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
    /// Earned adds spending back to show gross income. Example: start 5000, machine and cheapest
    /// coffee 4100, six drinks 300 and tips 300 give money 1500 and Earned 1500 - 5000 + 4100 =
    /// 600.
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
    /// currentScreen is deactivated before being replaced, so it must already be set by the end of
    /// the day or by account.
    /// </summary>
    public void shop()
    {
        MoneyTxt.text = money.ToString() + "$";
        ShopScreen.SetActive(true);
        currentScreen.SetActive(false);
        // Refreshes the shown product and its bought state before the shop becomes the current
        // screen.
        selectproduct();
        currentScreen = ShopScreen;
    }
    public void tasks()
    {
        TasksScreen.SetActive(true);
        currentScreen.SetActive(false);
        currentScreen = TasksScreen;
        // The task texts only ever change to done; nothing here sets them back.
        if (machineBought)
            Task1.text = "Купить кофемашину(ВЫПОЛНЕНО)";
        if (coffeeBought)
            Task2.text = "Купить любой кофе(ВЫПОЛНЕНО)";
    }
    /// <summary>
    /// Returns to the decor screen from whichever screen is current.
    /// </summary>
    public void Menu()
    {
        DecorScreen.SetActive(true);
        currentScreen.SetActive(false);
        currentScreen = DecorScreen;
    }
    /// <summary>
    /// Shows the selected product with its neighbours, switches between the equipment and
    /// ingredient panels, and hides the buy button once the item is bought. All four coffees share
    /// coffeeBought, so buying one marks every coffee as bought and only one can be bought per day.
    /// </summary>
    private void selectproduct()
    {
        // Hides the old panel first; the switch picks the new panel and it is shown at the end.
        ShopCurrent.SetActive(false);
        BuyButton.SetActive(true);
        switch (selectedproduct)
        {
            case ("Machine"):
                CurrentProduct.GetComponent<Image>().sprite = machine;
                PrevProduct.GetComponent<Image>().sprite = cream;
                NextProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                ShopCurrent = ShopEquipment;
                ProductInfo.text = "Кофемашина - 4000$";
                if (machineBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case ("coffeeTheCheapest"):
                CurrentProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                PrevProduct.GetComponent<Image>().sprite = machine;
                NextProduct.GetComponent<Image>().sprite = coffeeTolerable;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Самый дешевый кофе – 100$(на пять дней)";
                if (coffeeBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case ("coffeeTolerable"):
                CurrentProduct.GetComponent<Image>().sprite = coffeeTolerable;
                PrevProduct.GetComponent<Image>().sprite = coffeeTheCheapest;
                NextProduct.GetComponent<Image>().sprite = coffeeMid;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Терпимый кофе – 150$(+ 10% чаевых)(на пять дней)";
                if (coffeeBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case ("coffeeMid"):
                CurrentProduct.GetComponent<Image>().sprite = coffeeMid;
                PrevProduct.GetComponent<Image>().sprite = coffeeTolerable;
                NextProduct.GetComponent<Image>().sprite = coffeeExpensive;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Средний кофе - 200$(+20% чаевых)(на пять дней)";
                if (coffeeBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case ("coffeeExpensive"):
                CurrentProduct.GetComponent<Image>().sprite = coffeeExpensive;
                PrevProduct.GetComponent<Image>().sprite = coffeeMid;
                NextProduct.GetComponent<Image>().sprite = milk;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Дорогой кофе - 250$(+30% чаевых)(на пять дней)";
                if (coffeeBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case ("milk"):
                CurrentProduct.GetComponent<Image>().sprite = milk;
                PrevProduct.GetComponent<Image>().sprite = coffeeExpensive;
                NextProduct.GetComponent<Image>().sprite = cream;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Молоко - 100$(на три дня)";
                if (milkBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
            case ("cream"):
                CurrentProduct.GetComponent<Image>().sprite = cream;
                PrevProduct.GetComponent<Image>().sprite = milk;
                NextProduct.GetComponent<Image>().sprite = machine;
                ShopCurrent = ShopIngredients;
                ProductInfo.text = "Сливки - 100$(на три дня)";
                if (creamBought)
                {
                    ProductInfo.text += "КУПЛЕНО";
                    BuyButton.SetActive(false);
                }
                break;
        }
        ShopCurrent.SetActive(true);
    }
    /// <summary>
    /// A purchase goes through only when money covers the price; the &gt;= test allows spending
    /// down to exactly 0. It records the cost in lostmoney and refreshes the label and balance, and
    /// otherwise shows the buy error.
    /// </summary>
    public void Buy()
    {
        switch (selectedproduct)
        {
            case ("Machine"):
                if (money >= 4000)
                {
                    money -= 4000;
                    lostmoney += 4000;
                    ProductInfo.text += "КУПЛЕНО";
                    machineBought = true;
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
            case ("coffeeTheCheapest"):
                if (money >= 100)
                {
                    money -= 100;
                    lostmoney += 100;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeBought = true;
                    // Records which coffee was bought, for nextday to save.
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
            case ("coffeeTolerable"):
                if (money >= 150)
                {
                    money -= 150;
                    lostmoney += 150;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeBought = true;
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
            case ("coffeeMid"):
                if (money >= 200)
                {
                    money -= 200;
                    lostmoney += 200;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeBought = true;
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
            case ("coffeeExpensive"):
                if (money >= 250)
                {
                    money -= 250;
                    lostmoney += 250;
                    ProductInfo.text += "КУПЛЕНО";
                    coffeeBought = true;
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
            case ("milk"):
                if (money >= 100)
                {
                    money -= 100;
                    lostmoney += 100;
                    ProductInfo.text += "КУПЛЕНО";
                    milkBought = true;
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
            case ("cream"):
                if (money >= 100)
                {
                    money -= 100;
                    lostmoney += 100;
                    ProductInfo.text += "КУПЛЕНО";
                    creamBought = true;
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
        // Hides the task markers once the matching purchase is made; runs after every buy attempt,
        // successful or not.
        if (machineBought)
        {
            ImportantMachine.SetActive(false);
        }
        if (coffeeBought)
        {
            ImportantCoffee.SetActive(false);
        }
    }
    public void nextproduct()
    {
        // Wraps past the last entry. Example: from cream at 6 the next index is 7, which is over
        // 6, so it returns to Machine at 0.
        selectedproductID++;
        if (selectedproductID > productNames.Count - 1)
            selectedproductID = 0;
        selectedproduct = productNames[selectedproductID];
        selectproduct();
    }
    public void prevproduct()
    {
        // Wraps below the first entry. Example: from Machine at 0 the previous index is -1, so it
        // goes to cream at 6.
        selectedproductID--;
        if (selectedproductID < 0)
            selectedproductID = productNames.Count - 1;
        selectedproduct = productNames[selectedproductID];
        selectproduct();
    }
    public void nextday()
    {
        // Day two needs both the machine and a coffee; without them the next-day error is shown
        // and nothing is saved.
        if ((machineBought == true) && (coffeeBought == true))
        {
            PlayerPrefs.SetInt("CurrentDay", 2);
            PlayerPrefs.SetInt("MoneyDay2", money);
            // The Boy counts as scared if he was driven off or drugged today.
            if (scaredboy || BoyAddiction)
                PlayerPrefs.SetInt("ScaredBoyDay2", 1);
            else
                PlayerPrefs.SetInt("ScaredBoyDay2", 0);
            // Stock amounts match the shop texts: coffee lasts five days, milk and cream three
            // days each, and 0 when not bought.
            PlayerPrefs.SetInt("coffeeLeftDay2", 5);
            PlayerPrefs.SetString("coffeeKindDay2", coffeeKind);
            if (milkBought)
                PlayerPrefs.SetInt("milkLeftDay2", 3);
            else
                PlayerPrefs.SetInt("milkLeftDay2", 0);
            if (creamBought)
                PlayerPrefs.SetInt("creamLeftDay2", 3);
            else
                PlayerPrefs.SetInt("creamLeftDay2", 0);
            if (kindness)
                PlayerPrefs.SetInt("kindnessDay2", 1);
            else
                PlayerPrefs.SetInt("kindnessDay2", 0);
            PlayerPrefs.SetInt("MajorAddictionDay2", MajorAddiction);
            PlayerPrefs.SetInt("ClerkAddictionDay2", ClerkAddiction);
            PlayerPrefs.SetInt("WomanAddictionDay2", WomanAddiction);
            PlayerPrefs.SetInt("BimbaAddictionDay2", BimbaAddiction);
            PlayerPrefs.SetInt("WifeAddictionDay2", WifeAddiction);
            PlayerPrefs.SetInt("SonAddictionDay2", SonAddiction);
            // Saved as 1 if any reply to the Boy or his being scared closed the route.
            if (NoRomanRoute || scaredboy)
                PlayerPrefs.SetInt("NoRomanRouteDay2", 1);
            else
                PlayerPrefs.SetInt("NoRomanRouteDay2", 0);
            PlayerPrefs.SetInt("MajorLoyaltyDay2", MajorLoyalty);
            PlayerPrefs.SetInt("WomanLoyaltyDay2", WomanLoyalty);
            PlayerPrefs.SetInt("ClerkLoyaltyDay2", ClerkLoyalty);
            PlayerPrefs.SetInt("BimbaLoyaltyDay2", BimbaLoyalty);
            PlayerPrefs.SetInt("WifeLoyaltyDay2", WifeLoyalty);
            PlayerPrefs.SetInt("SonLoyaltyDay2", SonLoyalty);

            // Warnings are saved as they are, not reset to 0.
            PlayerPrefs.SetInt("warnings", warnings);
            // A day with no counted addiction extends the streak and any counted addiction resets
            // it. The Boy's dose does not count, because addictedcount ignores him.
            if (addictedcount == 0)
                PlayerPrefs.SetInt("dayswithoutaddicted", dayswithoutaddicted + 1);
            else
                PlayerPrefs.SetInt("dayswithoutaddicted", 0);
            PlayerPrefs.SetInt("StageNumberDay2", 1);
            SceneManager.LoadScene("Stage1");
        }
        else
        {
            NDError.SetActive(true);
            currentError = NDError;
            SoundM.GetComponent<AudioSource>().PlayOneShot(Error);
        }
    }
    /// <summary>
    /// Expects an error panel to be open; currentError is null before any error and after each
    /// close.
    /// </summary>
    public void CloseError()
    {
        currentError.SetActive(false);
        currentError = null;
    }
}
