using System.Linq;
using cyberio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine stand-in's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    /// <summary>
    /// Starts the game as the host does: a fresh scene, the main scene's root objects built by the example,
    /// then frames.
    /// </summary>
    public static class TestGame {
        public static Game Start(int frames = 2) {
            EngineHost.Reset();
            EngineHost.SceneLoadRequested = Program.BuildScene;
            Program.BuildScene("Main");
            EngineHost.Frames(frames);
            return Game.instance;
        }

        public static string Text(string path) {
            return GameObject.Find(path).GetComponent<Text>().text;
        }

        public static void Click(string path) {
            GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        }

        /// <summary>Exceptions the frame loop caught and logged.</summary>
        public static string[] Exceptions() {
            return EngineHost.Log.Where(l => l.StartsWith("Exception")).ToArray();
        }
    }
}
