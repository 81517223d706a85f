/*
 * Runs one customer visit as a state machine that Update checks each frame, in the priority
 * entering, then leaving, then order. The client walks toward target1, a speech bubble appears,
 * and a click or Space opens the cook screen. coffee and clear add or reset the shown ingredients
 * and bars. done returns to the client screen with Answer shown, and answer sends the client
 * toward target2, which ends on the end screen.
 */
using UnityEngine;

public class Prototype : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the walk-in begins on the first frame.
    /// </summary>
    private bool entering = true;
    [SerializeField] private GameObject clientObj;
    [SerializeField] private GameObject speechBubble;
    [SerializeField] private GameObject target1;
    [SerializeField] private GameObject target2;
    [SerializeField] private GameObject Answer;
    [SerializeField] private GameObject ClientScreen;
    [SerializeField] private GameObject CookScreen;
    [SerializeField] private GameObject EndScreen;
    [SerializeField] private GameObject[] Ingredients;
    [SerializeField] private GameObject[] Bars;
    [SerializeField] private float AnimSpeed;
    bool leaving = false;
    bool order = false;
    /// <summary>
    /// ingrnum and barnum count the shown ingredients and bars; clear hides exactly that many of
    /// each.
    /// </summary>
    int ingrnum = 0;
    int barnum = 0;
    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        if (entering == true)
        {
            // Arrival counts once the client is within 2 units. For example, at AnimSpeed 4 and 60
            // fps each frame moves about 0.067 units.
            if (Vector2.Distance(clientObj.transform.position, target1.transform.position) > 2f)
            {
                clientObj.transform.position = Vector2.MoveTowards(clientObj.transform.position, target1.transform.position, Time.deltaTime * AnimSpeed);
            }
            else
            {
                entering = false;
                speechBubble.SetActive(true);
                order = true;
            }
        }
        else if (leaving == true)
        {

            // Clearing leaving after arrival means the end screen is switched on only once.
            if (Vector2.Distance(clientObj.transform.position, target2.transform.position) > 2f)
            {
                clientObj.transform.position = Vector2.MoveTowards(clientObj.transform.position, target2.transform.position, Time.deltaTime * AnimSpeed);
            }
            else
            {
                EndScreen.SetActive(true);
                ClientScreen.SetActive(false);
                leaving = false;
            }
        }
        else if (order == true)
        {
            // order turns true only after the walk-in ends, so earlier clicks are ignored.
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
            {
                speechBubble.SetActive(false);
                order = false;
                Cook();
            }
        }
        
    }

    private void Cook()
    {
        CookScreen.SetActive(true);
        ClientScreen.SetActive(false);
    }

    /// <summary>
    /// Each call shows the next ingredient and two more bars, and does nothing once every
    /// ingredient is shown. Bars needs twice as many entries as Ingredients, or indexing runs past
    /// the array.
    /// </summary>
    public void coffee()
    {
        
        if (ingrnum == Ingredients.Length)
        {
            return;
        }
        Ingredients[ingrnum].SetActive(true);
        ingrnum++;
        // Each loop runs once, so the third call shows Bars[4] and Bars[5].
        for (int a = 0; a < 1; a++)
        {
            Bars[barnum].SetActive(true);
            barnum++;
        }
        for (int b = 0; b < 1; b++)
        {
            Bars[barnum].SetActive(true);
            barnum++;
        }

    }

    public void clear()
    {
        for (int a = 0;a<ingrnum;a++)
        {
            Ingredients[a].SetActive(false);
        }
        ingrnum = 0;
        for (int b = 0; b < barnum; b++)
        {
            Bars[b].SetActive(false);
        }
        barnum = 0;
    }

    public void done()
    {
        // done does nothing until coffee has shown at least one ingredient.
        if (ingrnum > 0)
        {
            ClientScreen.SetActive(true);
            CookScreen.SetActive(false);
            Answer.SetActive(true);
        }
    }

    public void answer()
    {
        leaving = true;
    }

}
