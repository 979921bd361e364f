// Stand-in for the game's Android activity (UnityPlayer.currentActivity) and the device behind it: each
// call is logged. Pay stands in for billing and answers unpaid; AppQuit answers as the device does once
// the player confirms. Answers reach the AndroidSDK object as Android sends them, by SendMessage.
using System.Linq;
using java.util;
using UnityEngine;

namespace com.unity3d.player {
    public class UnityPlayer {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
    }

    public class UnityPlayerActivity {
        public void Login() {
            Debug.Log("Android: Login");
        }

        public void ShowToast(string text) {
            Debug.Log("Android toast: " + text);
        }

        public void InitVideoAd() {
            Debug.Log("Android: InitVideoAd");
        }

        public void GA_Event(string name) {
            GA_Event(name, null, 0);
        }

        public void GA_Event(string name, HashMap map) {
            GA_Event(name, map, 0);
        }

        public void GA_Event(string name, HashMap map, int du) {
            string entries = map == null ? "" : string.Join(", ", map.entries.Select(e => e.Key + "=" + e.Value));
            Debug.Log("Android GA_Event: " + name + " {" + entries + "} " + du);
        }

        public void Pay(string money, string verification) {
            Pay(money, verification, null, null);
        }

        public void Pay(string money, string verification, string productid) {
            Pay(money, verification, productid, null);
        }

        public void Pay(string money, string verification, string productid, string paytype) {
            Debug.Log("Android Pay: " + money + " " + verification + " " + productid + " " + paytype + ": unpaid");
            GameObject.Find("AndroidSDK").SendMessage("PayCallBack", "0");
        }

        public void AppQuit() {
            Debug.Log("Android: AppQuit");
            GameObject.Find("AndroidSDK").SendMessage("AppQuit", "1");
        }
    }
}
