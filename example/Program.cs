// The start: does the engine's part for the scripts on the stand-in of stubs/. It loads scene 0, then
// reads one command a line (see README) until the input ends or Application.Quit is called.
using System;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Application.LoadLevel(0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.Length == 0 ? "" : words[0])
    {
        case "frames":
            for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Step(1f / 30);
            break;
        case "key":
            Engine.heldKey = words.Length > 1 ? Enum.Parse<KeyCode>(words[1]) : KeyCode.None;
            break;
        case "click":
            Scenes.Click(words[1]);
            break;
        case "pref":
            PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
            break;
        case "touch":
            Scenes.Touch(words[1], words[2]);
            break;
        case "show":
            foreach (var o in Engine.objects)
            {
                var t = o.transform;
                Console.WriteLine($"{o.name} active={o.activeSelf} position={t.position} rotation={t.eulerAngles} scale={t.localScale}"
                    + (o.GetComponent<Button>() is Button b ? $" button={(b.enabled ? "enabled" : "disabled")}" : "")
                    + (o.GetComponent<BoxCollider>() is BoxCollider c ? $" isTrigger={c.isTrigger}" : "")
                    + (o.GetComponent<Renderer>() is Renderer r ? $" offset={r.material.GetTextureOffset("_MainTex")}" : ""));
            }
            break;
    }
}
