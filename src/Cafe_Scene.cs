/*
 * Runs a cafe scene: after a short delay the first character slides in and shows its wish, and if
 * one of its first two wish slots wants the object named "item4", the salt and popcorn pack become
 * draggable. The popcorn, orange and cola coroutines each play particles and a sound for a fixed
 * time. Each then swaps the original item for its draggable copy and calls
 * Sound_Manager.Mini_Taske. Each of them first disables the button that triggers it, so one press
 * runs the sequence once.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using TS;

public class Cafe_Scene : MonoBehaviour {





    public GameObject popCornObject;

    public GameObject popCornObject2;

    public GameObject Drag_Cola, Drag_Orange;

    public GameObject Original_Cola, Original_Orange;

    public GameObject Drag_PopCorn, Original_PopCorn;

    public GameObject Next;

    public ParticleSystem insideBowl, outSideBowl;

    public ParticleSystem colaParticles, orangeParticles;


    public Transform popCornLayer;

    public Animator colaLayer, orangeLayer;

    public GameObject[] Characters;

    public GameObject[] Original_Items;

    public GameObject[] Drag_Items;

    public GameObject[] PopCornsJumpin;


    public tk2dButton orangeButton;
    public tk2dButton colaButton;



    // Use this for initialization
    IEnumerator Start()
    {
        // Fixes the main camera at a 3:2 aspect (width 1.5 times height) before anything animates.
        Camera.main.aspect = 1.5f;
        yield return new WaitForSeconds(1.5f);
        // Only character 0 is brought in from here.
        StartCoroutine(Cloud_Open(0));

    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Timeline: button disabled and blender sound, wait 2 s, inside particles, wait 1 s, popcorns
    /// start jumping and outside particles, wait 0.5 s, layer rises over 2 s, then both particle
    /// systems stop, 5.5 s in all.
    /// </summary>
    IEnumerator PopCorn_Machine()
    {
        GameObject.Find("machine_button").GetComponent<tk2dButton>().enabled = false;
        Sound_Manager.Play_Sound("Blender_Sound");
        GameObject.Find("indi").GetComponent<SpriteRenderer>().sortingOrder = -100;
        yield return new  WaitForSeconds(2f);
        insideBowl.Play(); 
        yield return new WaitForSeconds(1f);
        StartCoroutine(Ins_PopCorns());
        outSideBowl.Play();
        yield return new WaitForSeconds(0.5f);
        popCornLayer.DOLocalMove(new Vector2(-0.02942002f, 0.51f), 2f);
        yield return new WaitForSeconds(2f);
        outSideBowl.Stop();
        insideBowl.Stop();
    }

    /// <summary>
    /// Activates one jumping popcorn every 0.3 s; the swap to the draggable popcorn happens with
    /// the last one, so with 10 entries it comes 2.7 s in, and with an empty array it never
    /// happens.
    /// </summary>
    IEnumerator Ins_PopCorns()
    {

        for (int i = 0; i < PopCornsJumpin.Length; i++)
        {
            PopCornsJumpin[i].SetActive(true);
            if (i == PopCornsJumpin.Length - 1)
            {
                Original_PopCorn.SetActive(false);
                Drag_PopCorn.SetActive(true);
                Sound_Manager.Particles_Play("stars (1)");
                Sound_Manager.Mini_Taske();
                Sound_Manager.Play_Sound("Blender_Sound",0);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Pours for 2 s with the layer's animator enabled, then stops the particles and shows the
    /// draggable orange in place of the original.
    /// </summary>
    IEnumerator Orange_Drink()
    {
        Sound_Manager.Play_Sound("water");
        orangeButton.enabled = false;
        orangeParticles.Play();
        orangeLayer.enabled = true;
        yield return new WaitForSeconds(2f);
        orangeParticles.Stop();
        Drag_Orange.SetActive(true);
        Original_Orange.SetActive(false);
        Sound_Manager.Particles_Play("stars");
        Sound_Manager.Mini_Taske();
        Sound_Manager.Play_Sound("water",0);
    }

    /// <summary>
    /// Follows the same pour-then-swap sequence as Orange_Drink, for the cola objects.
    /// </summary>
    IEnumerator Cola_Drink()
    {
        Sound_Manager.Play_Sound("water");
        colaButton.enabled = false;
        colaParticles.Play();
        colaLayer.enabled = true;
        yield return new WaitForSeconds(2f);
        colaParticles.Stop();
        Drag_Cola.SetActive(true);
        Original_Cola.SetActive(false);
        Sound_Manager.Play_Sound("water",0);
        Sound_Manager.Mini_Taske();
        Sound_Manager.Particles_Play("stars");
    }

    public IEnumerator Cloud_Open(int i)
    {
        Debug.Log("yeh m herer....");
       
        // Slides the character to x 0.13 at its current y, starting after 0.5 s, while its first
        // child scales up to 1 over 0.5 s.
        Characters[i].transform.DOMove(new Vector2(0.13f, Characters[i].transform.position.y), 1f).SetDelay(0.5f);
        Characters[i].transform.GetChild(0).gameObject.transform.DOScale(new Vector2(1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        // The child's animator starts only once the 0.5 s scale-up has had time to finish.
        Characters[i].transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        Debug.Log(Characters[i].name);
        Debug.Log(Characters[i].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Food_Collider>().foodWanted.name);

        // Checks the Food_Collider on the first grandchild, then on the second; because of the
        // else-if, Start_Machine starts at most once even if both want "item4".
        if (Characters[i].transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<Food_Collider>().foodWanted.name == "item4")
        {
            Debug.Log("phully chahiyen.... ");
            StartCoroutine(Start_Machine());

        }
        else if (Characters[i].transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Food_Collider>().foodWanted.name == "item4")
        {
            StartCoroutine(Start_Machine());
            Debug.Log("phully chahiyen.... ");
        }



    }

    /// <summary>
    /// After 1.5 s, enables the colliders and the shouldDrag flags of salt and pop_pack, and lifts
    /// both hand sprites to sorting order 100 so they draw above the scene.
    /// </summary>
    IEnumerator Start_Machine()
    {
        yield return new WaitForSeconds(1.5f);
        Debug.Log("yeh m in star machine");
        GameObject.Find("salt").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("salt").GetComponent<Drag>().shouldDrag = true;
        GameObject.Find("pop_pack").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("pop_pack").GetComponent<Drag>().shouldDrag = true;
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().sortingOrder = 100;
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().sortingOrder = 100;
    }

    void Next1()
    {
        Application.LoadLevel("Selection");
    }
}
