// What a scene would hold, built in code: the tests' one helper.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // Starts the level as the engine loads it: an empty scene with its camera, PlayerPrefs clean.
    public static void Load(string level)
    {
        Engine.Reset();
        Engine.Levels = new[] { "Main_Menu", "Selection", "Ticker_Maker", "Tuck_Shop", "Cleaning", "Lost_And_Found", "Repair_Scene", "Final" };
        Application.LoadLevel(level);
        new GameObject("Main Camera").AddComponent<Camera>();
    }

    public static GameObject Make(string name, Transform parent = null, params Type[] parts)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        foreach (Type part in parts) g.AddComponent(part);
        return g;
    }

    public static T Make<T>(string name, Transform parent = null) where T : Component =>
        Make(name, parent, typeof(SpriteRenderer), typeof(BoxCollider), typeof(Animator)).AddComponent<T>();

    // The objects that the scripts and Sound_Manager look up by name (sounds, particles, hands).
    public static void Cues(string names)
    {
        foreach (string name in names.Split(' '))
            Make(name, null, typeof(AudioSource), typeof(ParticleSystem), typeof(SpriteRenderer), typeof(BoxCollider));
    }

    public static bool Playing(string name) => GameObject.Find(name).GetComponent<AudioSource>().isPlaying;

    public static int Order(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().sortingOrder;

    public static tk2dButton Button(string name, Component target, string message)
    {
        tk2dButton button = Make<tk2dButton>(name);
        button.targetObject = target.gameObject;
        button.messageName = message;
        return button;
    }

    // A dragged item meeting a collider, as the engine reports it.
    public static void Drop(GameObject item, Component on) => on.gameObject.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());

    // Puts the pointer over the world point (x, y): the camera at the origin, 80 pixels a unit.
    public static void Pointer(float x, float y) => Input.mousePosition = new Vector3(600f + 80f * x, 400f + 80f * y, 0f);
}
