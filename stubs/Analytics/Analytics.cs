// Stand-ins for the Umeng analytics SDK (logs that the session started) and the Game Center bridge
// (keeps the score reported and logs it).
using System;
using UnityEngine;

namespace Umeng {
    public static class Analytics {
        public static void Start() {
            Debug.Log("Umeng: session started");
        }
    }
}

public class GameCenterManager {
    public static GameCenterManager Instance { get; } = new GameCenterManager();

    public long ReportedScore { get; private set; }

    public void ReportScore(long score, Action<bool> callback) {
        ReportedScore = score;
        Debug.Log("Game Center: score " + score + " reported");
        if (callback != null) {
            callback(true);
        }
    }
}
