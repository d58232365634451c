// The start's scenes: each builds its objects as the scene file would, with the scripts' public
// fields wired, and the start's own part of the player's input: button clicks and trigger contacts.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Puts the scenes in the engine's build-index table.</summary>
    public static void Register()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = LevelSelect;
        Engine.scenes[2] = Ride;
    }

    /// <summary>Presses the button of that name as its onClick wiring would; a disabled Button does nothing.</summary>
    public static void Click(string name)
    {
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button && button.enabled) button.onClick();
    }

    /// <summary>other's collider enters and stays in the trigger of name.</summary>
    public static void Touch(string name, string other)
    {
        var trigger = GameObject.Find(name);
        var collider = GameObject.Find(other).GetComponent<Collider>();
        trigger.SendMessage("OnTriggerEnter", collider);
        trigger.SendMessage("OnTriggerStay", collider);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject MakeButton(string name, Action onClick, float x = 0, float y = 0)
    {
        var o = Make(name, x, y);
        o.AddComponent<Button>().onClick = onClick;
        return o;
    }

    // Build index 0: logo, Play, rateus and AfterExit start off-screen, where the slide-in begins.
    static void Menu()
    {
        var menu = new GameObject("MainManue").AddComponent<MainManueController>();
        menu.logo = Make("logo", 0, 5);
        menu.Play = MakeButton("Play", menu.Playgame, 7, -1.6f);
        menu.rateus = MakeButton("rateus", menu.rate, -7, -1.6f);
        menu.mainmanue = Make("mainmanue");
        menu.AfterExit = Make("AfterExit", 0, 8);
        MakeButton("Yes", menu.Yes, -1, 8);
        MakeButton("No", menu.No, 1, 8);
    }

    // Build index 1: every lock shown, levels 3..12's Buttons disabled, the loading panel hidden.
    static void LevelSelect()
    {
        var manager = new GameObject("LevelManager").AddComponent<LevelManager>();
        manager.canvas = Make("canvas");
        manager.Level = new GameObject[12];
        manager.LevelLockImages = new GameObject[11];
        for (int n = 1; n <= 12; n++)
        {
            string method = "Level" + n;
            manager.Level[n - 1] = MakeButton(method, () => manager.gameObject.SendMessage(method), n, 0);
            manager.Level[n - 1].GetComponent<Button>().enabled = n < 3;
            if (n > 1) manager.LevelLockImages[n - 2] = Make("Lock" + n, n, 0);
        }
        manager.loadingpanel = Make("loadingpanel");
        manager.loadingpanel.SetActive(false);
        manager.Cycle = Make("Cycle", -2, -0.8f);
        MakeButton("Home", manager.Home, -6, 3);
    }

    // Build index 2: the ride.
    static void Ride()
    {
        var bicycle = Make("bicycle");
        bicycle.AddComponent<BoxCollider>();
        bicycle.AddComponent<BikeControl>().speed = 90;
        bicycle.AddComponent<bicycle_p_control>().pedal = Make("pedal", 0.3f, -0.4f);
        Make("camera", 0, 2, -10).AddComponent<CameraMove>().Cycle = bicycle;
        var road = Make("road", 0, -1);
        road.AddComponent<Renderer>();
        road.AddComponent<texture_move>().scrollSpeed = 0.5f;
        var fingers = Make("Fingerss", 4, 0);
        fingers.AddComponent<BoxCollider>().isTrigger = true;
        var zone = Make("zone", 4, 0);
        zone.AddComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<trigger_cancel>().Fingerss = fingers;
        zone.AddComponent<trigger_notScript>();
    }
}
