// Stand-in for Unity's engine API: Time, Input, Screen, Debug, Application, their enums and the
// attributes the scripts use. The host (example or tests) sets the keys, the mouse and the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine {
    public static class Time {
        /// <summary>
        /// The frame's time; inside FixedUpdate, fixedDeltaTime.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode {
        Escape,
        Mouse0,
    }

    public static class Input {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> thisFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> lastFrame = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// The host presses or releases a key; frames see it from the next one on.
        /// </summary>
        public static void SetKey(KeyCode key, bool pressed) {
            if (pressed) {
                held.Add(key);
            } else {
                held.Remove(key);
            }
        }

        internal static void NextFrame() {
            lastFrame.Clear();
            lastFrame.UnionWith(thisFrame);
            thisFrame.Clear();
            thisFrame.UnionWith(held);
        }

        internal static void Reset() {
            held.Clear();
            NextFrame();
            NextFrame();
            mousePosition = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) {
            return thisFrame.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key) {
            return thisFrame.Contains(key) && !lastFrame.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key) {
            return lastFrame.Contains(key) && !thisFrame.Contains(key);
        }
    }

    public static class Screen {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogError(object message) {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// There is no renderer: nothing is drawn.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) {
        }
    }

    public enum RuntimePlatform {
        Android,
    }

    public enum SystemLanguage {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        Unknown,
    }

    public enum NetworkReachability {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application {
        /// <summary>
        /// The stand-in plays an Android device (see stubs/Android).
        /// </summary>
        public static RuntimePlatform platform {
            get { return RuntimePlatform.Android; }
        }

        /// <summary>
        /// From the machine's culture.
        /// </summary>
        public static SystemLanguage systemLanguage {
            get {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (culture.TwoLetterISOLanguageName != "zh") {
                    return culture.TwoLetterISOLanguageName == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
                }
                if (culture.Name == "zh") {
                    return SystemLanguage.Chinese;
                }
                bool traditional = culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") || culture.Name.EndsWith("MO");
                return traditional ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            }
        }

        public static NetworkReachability internetReachability {
            // This is never ReachableViaCarrierDataNetwork. Any available network counts as local,
            // whereas Unity reports mobile data on a device.
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static string version {
            // This gives the entry assembly's version to two parts. Unity's gives the version set
            // in the player settings.
            get { return Assembly.GetEntryAssembly().GetName().Version.ToString(2); }
        }

        public static void Quit() {
            Engine.Quit();
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent) {
            this.requiredComponent = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute {
    }
}
