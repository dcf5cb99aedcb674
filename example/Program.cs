// The start: plays the engine's part for the first screens of the game. It builds the start screen
// (Suoqu) and the Cover scene as a scene file would hold them, runs frames, and prints what is shown.
using System;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

class Program
{
    static void Main()
    {
        // Each builder makes its scene's objects in code, as a scene file would hold them.
        Engine.AddScene("Suoqu", () =>
        {
            GameObject conver = new GameObject("Conver");
            conver.SetActive(false);
            new GameObject("Suoqu").AddComponent<Suoqu>().conver = conver;
        });
        Engine.AddScene("Cover", () =>
        {
            GameObject root = new GameObject("CoverScreen");
            // Inactive while fields and children are wired, so the components wake, as in Unity,
            // only at the activation below with everything in place.
            root.SetActive(false);
            Cover cover = root.AddComponent<Cover>();
            cover.sound = Panel("Sound", root).AddComponent<Toggle>();
            cover.music = Panel("Music", root).AddComponent<Toggle>();
            cover.sound.onValueChanged.AddListener(cover.OnSound);
            cover.music.onValueChanged.AddListener(cover.OnMusic);
            // Panels start at scale zero; the report calls one shown once its x scale passes 0.5,
            // so a show tween more than halfway done counts.
            Panel("Cover", root).AddComponent<UITween>().transform.localScale = Vector3.zero;
            Panel("Setting", root).AddComponent<UITween>().transform.localScale = Vector3.zero;
            root.SetActive(true);
        });
        Application.LoadLevel("Suoqu");
        Engine.Run(1);

        Console.WriteLine("Scene: " + Application.loadedLevelName);
        // If the single frame left Suoqu loaded, only Conver's state is reported; any other scene
        // is taken to be Cover, whose objects the lookups below need.
        if (Application.loadedLevelName == "Suoqu")
        {
            Console.WriteLine("Cover panel shown: " + GameObject.Find("Conver").activeSelf);
            return;
        }
        Cover shown = UnityEngine.Object.FindObjectOfType<Cover>();
        Console.WriteLine("Sound: " + (shown.sound.isOn ? "on" : "off") + ", music: " + (shown.music.isOn ? "on" : "off"));
        foreach (UITween panel in UnityEngine.Object.FindObjectsOfType<UITween>())
            Console.WriteLine("Panel " + panel.name + ": " + (panel.transform.localScale.x > 0.5f ? "shown" : "hidden"));
        // global:: picks the Main class, since a bare Main here means this method.
        GDEUserDataData user = global::Main.Sington().GetUserData();
        Console.WriteLine("Coins: " + user.money + ", map: " + user.nowScene);
    }

    static GameObject Panel(string name, GameObject root)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(root.transform);
        return go;
    }
}
