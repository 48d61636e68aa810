// The host's part: what the Unity player does for this game. It builds the main scene's root objects with the
// game's components, runs frames, and reads commands on standard input, one a line (the argument `desktop`
// makes it a desktop player):
//   click PATH   invokes that button's onClick        show PATH   prints every Text under that object
//   frames N     runs N frames                          quit
using System;
using cyberio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only the first argument is checked, and only the exact word desktop changes the platform,
/// choosing the desktop player that matches the operating system the host runs on.
/// </summary>
public static class Program {
    public static int Main(string[] args) {
        if (args.Length > 0 && args[0] == "desktop")
            Application.platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
                : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        // BuildScene is registered as the scene loader before the main scene is built, so a scene
        // load asked for later, such as the match scene, builds its root objects here too.
        EngineHost.SceneLoadRequested = BuildScene;
        BuildScene("Main");
        // One frame runs before the first command is read, so the scene's components have run once
        // before any click or show.
        EngineHost.Frame();
        string line;
        // The loop ends on a quit asked for by the game, at the end of standard input, or on the
        // quit command, and each of these returns 0.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null) {
            line = line.Trim();
            if (line.Length == 0) continue;
            // The line splits at its first space only, so "click OverlayCanvas/Toast/Button" gives
            // the command click and the whole remaining path as its argument.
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
                    // A frame runs after the click's listeners, so what the click changed is done
                    // before the next command is read.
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
        // Any scene name other than Main and Match builds nothing.
        if (scene == "Main") {
            Transform overlay = new GameObject("OverlayCanvas").transform;
            new GameObject("GameCanvas");
            new GameObject("AudioController").AddComponent<AudioController>();
            UI ui = new GameObject("UI").AddComponent<UI>();
            // UI gets its tutorial object before Game is made, because the Game's Tutorial
            // component is added to that same object further down.
            ui.tutorial = overlay.Find("Tutorial").gameObject;
            // Each of the three overlay children gets its own Toast, one each for general, save
            // and music messages.
            ui.toast = overlay.Find("Toast").gameObject.AddComponent<Toast>();
            ui.saveToast = overlay.Find("SaveToast").gameObject.AddComponent<Toast>();
            ui.musicToast = overlay.Find("MusicToast").gameObject.AddComponent<Toast>();
            ui.flyingManagerPrefab = Resources.Load<GameObject>("Flying/FlyingManager");
            ui.flyingCashPrefab = Resources.Load<GameObject>("Flying/FlyingCash");
            ui.flyingCreditsPrefab = Resources.Load<GameObject>("Flying/FlyingCredits");
            ui.flyingVIPPrefab = Resources.Load<GameObject>("Flying/FlyingVIP");
            ui.flyingTokenPrefab = Resources.Load<GameObject>("Flying/FlyingToken");
            Game game = new GameObject("Game").AddComponent<Game>();
            game.tutorial = ui.tutorial.AddComponent<Tutorial>();
        }
        else if (scene == "Match") {
            new GameObject("OverlayCanvasMatch");
            MatchCameraController cameras = new GameObject("MatchCameras").AddComponent<MatchCameraController>();
            cameras.UICamera = cameras.transform.Find("UICamera").GetComponent<Camera>();
            new GameObject("Billboards").AddComponent<MatchBillboardController>();
            new GameObject("PlayerGenerator").AddComponent<PlayerModelGenerator>();
            new GameObject("PitchExtras").transform.Find("Stadium").gameObject.AddComponent<StadiumGenerator>();
            Transform controls = new GameObject("PitchControls").transform;
            controls.gameObject.AddComponent<PitchInputHandler>();
            controls.Find("PowerBar").gameObject.AddComponent<MatchPowerBar>();
            controls.Find("Thumbstick").gameObject.AddComponent<PitchThumbstick>();
            // Each button object is found by its enum name, Pass or Shoot, and gets its key; only
            // Shoot is holdable.
            foreach (var (type, key) in new[] { (ButtonType.Pass, KeyCode.Space), (ButtonType.Shoot, KeyCode.S) }) {
                PitchButton button = controls.Find(type.ToString()).gameObject.AddComponent<PitchButton>();
                button.type = type;
                button.key = key;
                button.holdable = type == ButtonType.Shoot;
            }
            SeController match = new GameObject("SeController").AddComponent<SeController>();
            match.ballPrefab = Resources.Load<GameObject>("Match/Ball");
            match.medicPrefab = Resources.Load<GameObject>("Match/Medic");
            match.playerDetailsPrefab = Resources.Load<GameObject>("Match/PlayerDetails");
            match.refereeCardPrefab = Resources.Load<GameObject>("Match/RefereeCard");
            // The card prefab's renderer takes the Material stored under the same resource path as
            // the prefab.
            match.refereeCardPrefab.GetComponent<MeshRenderer>().sharedMaterial = Resources.Load<Material>("Match/RefereeCard");
        }
    }

    /// <summary>
    /// Depth first: the object's own Texts print before its children's, and each child's path adds
    /// "/" and its name, so a Text "Saved" on child Toast prints "OverlayCanvas/Toast: Saved".
    /// </summary>
    static void Show(Transform transform, string path) {
        foreach (var text in transform.gameObject.GetComponents<Text>()) Console.WriteLine(path + ": " + text.text);
        for (int i = 0; i < transform.childCount; i++) {
            var child = transform.GetChild(i);
            Show(child, path + "/" + child.name);
        }
    }
}
