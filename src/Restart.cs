/*
 * Loads the scene named Menu whenever Restart1 is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void Restart1()
    {
        SceneManager.LoadScene ("Menu");
    }

}
