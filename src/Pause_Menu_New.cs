/*
 * Drives a fan-out pause menu whose buttons are found by name. pause shows Ads_Call, tweens six
 * buttons to fixed local offsets over 0.5 s and enables the colliders of PauseBtn's children.
 * close hides Ads_Call, tweens all six back to PauseBtn's position and disables those colliders.
 * home, restart, back and rate wait 0.5 s before acting, and facebook opens the link held by a
 * Links_Fun component.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Pause_Menu_New : MonoBehaviour {

    public GameObject Ads_Call;

    /// <summary>
    /// Mirrors the horizontal buttons: when true, home goes to x −0.86 and fb to −1.642; otherwise
    /// they go to +0.86 and +1.642. Vertical offsets are the same either way.
    /// </summary>
    public bool Right;

    // Use this for initialization
    void Start()
    {
        
    }

    public void close()
    {
        Ads_Call.SetActive(false);
        // Disabling the child colliders stops the collapsed buttons from receiving OnMouseDown
        // clicks.
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
        }
        // All six buttons collapse onto PauseBtn's world position within 0.5 s.
        GameObject.Find("rate").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("back").transform.DOMove(GameObject.Find("PauseBtn").transform.position,0.5f);
        GameObject.Find("home").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("restart").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("close").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);
        GameObject.Find("fb").transform.DOMove(GameObject.Find("PauseBtn").transform.position, 0.5f);

        PressSound();
    }
    public void pause()
    {
        Ads_Call.SetActive(true);
        PressSound();

        if (Right)
        {
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(-0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
            GameObject.Find("fb").transform.DOLocalMoveX(-1.642f, 0.5f);

        }
        else
        {
            GameObject.Find("rate").transform.DOLocalMoveY(-2.31f, 0.5f);
            GameObject.Find("back").transform.DOLocalMoveY(-1.53f, 0.5f);
            GameObject.Find("home").transform.DOLocalMoveX(0.86f, 0.5f);
            GameObject.Find("restart").transform.DOLocalMoveY(-0.78f, 0.5f);
            GameObject.Find("close").transform.DOLocalMoveY(-3.07f, 0.5f);
            GameObject.Find("fb").transform.DOLocalMoveX(1.642f, 0.5f);
        }
        

        // The colliders are enabled at once, while the buttons are still moving out.
        for (int i = 0; i < GameObject.Find("PauseBtn").transform.childCount; i++)
        {
            GameObject.Find("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
        }
    }

    public void home()
    {
        PressSound();
        StartCoroutine(w_home());
    }

    public void restart()
    {
        PressSound();
        StartCoroutine(w_restart());
    }

    public void back()
    {
        PressSound();
        StartCoroutine(w_back());
    }

    public void rate()
    {
        PressSound();
        StartCoroutine(w_rate());
    }
    public void PressSound()
    {

    }
    IEnumerator w_rate()
    {
        yield return new WaitForSeconds(0.5f);
        // Opens AdsIds.appId as a URL.
        Application.OpenURL(AdsIds.appId);
    }

    IEnumerator w_back()
    {
        yield return new WaitForSeconds(0.5f);
        // Loads the scene named "Selection".
        Application.LoadLevel("Selection");
    }

    IEnumerator w_restart()
    {
        yield return new WaitForSeconds(0.5f);
        // Reloads the current scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
    }

    IEnumerator w_home()
    {
        yield return new WaitForSeconds(0.5f);
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
    }

    public void facebook()
    {
        // Each call searches the scene again; a Links_Fun component must be present.
        print(FindObjectOfType<Links_Fun>().facebook);
        Application.OpenURL(FindObjectOfType<Links_Fun>().facebook);
    }

}
