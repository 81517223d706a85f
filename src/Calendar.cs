/*
 * Runs a day-selection screen. On start it reads the saved day from PlayerPrefs and switches on
 * markers for finished days and the current day; selecting a day opens a preview with its number
 * and money, and starting it saves that day and loads its scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Calendar : MonoBehaviour
{
    [SerializeField] GameObject[] finishedDays, currentDays;
    [SerializeField] GameObject preview, ClosePreviewButton;
    [SerializeField] TMP_Text DayNum, Money;
    int CurrentDay, money;
    private void Start()
    {
        CurrentDay = PlayerPrefs.GetInt("CurrentDay");
        // GetInt returns 0 for a missing key, so a fresh save begins on day 1.
        if (CurrentDay == 0)
            CurrentDay = 1;
        for (int i = 0; i < CurrentDay - 1; i++)
            finishedDays[i].SetActive(true);
        currentDays[CurrentDay - 1].SetActive(true);
    }
    public void selectday(int daynumber)
    {
        if (daynumber == 1)
        {
            CurrentDay = 1;
            money = 5000;
        }
        else
        {
            CurrentDay = daynumber;
            // Later days read money stored per day, e.g. key "MoneyDay3" for day 3.
            money = PlayerPrefs.GetInt("MoneyDay" + CurrentDay.ToString());
        }
        DayNum.text = "День " + CurrentDay.ToString();
        Money.text = money.ToString() + "$";
        preview.SetActive(true);
        ClosePreviewButton.SetActive(true);
    }
    public void StartDay()
    {
        PlayerPrefs.SetInt("CurrentDay", CurrentDay);
        if (CurrentDay == 1)
        {
            SceneManager.LoadScene("Day1");
        }
        else
        {
            // A stored value of 4 under "StageNumberDay2" loads scene "Stage4".
            SceneManager.LoadScene("Stage" + PlayerPrefs.GetInt("StageNumberDay" + CurrentDay.ToString()).ToString());
        }
    }
    public void Close()
    {
        preview.SetActive(false);
        ClosePreviewButton.SetActive(false);
    }
}
