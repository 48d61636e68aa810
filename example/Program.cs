// The host's part: what the Unity player does for this game. It builds the main scene's root objects with the
// game's components, runs frames, and reads commands on standard input, one a line:
//   click PATH   invokes that button's onClick        show PATH   prints every Text under that object
//   frames N     runs N frames                          quit
using System;
using System.Collections.Generic;
using cyberio;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    public static int Main() {
        EngineHost.SceneLoadRequested = BuildScene;
        BuildScene("Main");
        EngineHost.Frame();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null) {
            line = line.Trim();
            if (line.Length == 0) continue;
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (cmd) {
                case "quit":
                    return 0;
                case "frames":
                    EngineHost.Frames(int.Parse(arg));
                    break;
                case "click":
                    GameObject.Find(arg).GetComponent<Button>().onClick.Invoke();
                    EngineHost.Frame();
                    break;
                case "show":
                    Show(GameObject.Find(arg).transform, arg);
                    break;
                default:
                    Console.WriteLine("unknown command: " + cmd);
                    break;
            }
        }
        return 0;
    }

    // The scenes' root objects, as the Unity editor would have saved them.
    public static void BuildScene(string scene) {
        if (scene == "Main") {
            new GameObject("Game").AddComponent<Game>();
        }
    }

    static void Show(Transform t, string path) {
        var text = t.gameObject.GetComponents<Text>();
        foreach (var x in text) Console.WriteLine(path + ": " + x.text);
        for (int i = 0; i < t.childCount; i++) {
            var child = t.GetChild(i);
            Show(child, path + "/" + child.name);
        }
    }
}
