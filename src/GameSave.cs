/*
 * Keeps player progress and ad pacing in PlayerPrefs behind one lazily created instance. Each
 * backing field is loaded from PlayerPrefs by its initializer when Instance is first read. Each
 * setter writes and calls PlayerPrefs.Save only when the value differs from the cached field. Some
 * getters return the cache while others read PlayerPrefs again. LastSignTime's setter also resets
 * the daily ad count, and KillCount's setter reports the score through GameCenterManager.
 */
using System;
using UnityEngine;

/// <summary>
/// 本地存储
/// </summary>
public class GameSave {
    /// <summary>
    /// 真的是个单例
    /// </summary>
    private static GameSave instance;
    /// <summary>
    /// The private constructor leaves Instance as the only way to get an object.
    /// </summary>
    private GameSave() { }
    public static GameSave Instance {
        get {
            if (instance == null)
                instance = new GameSave();
            return instance;
        }
    }

    /// <summary>
    /// 当前场景
    /// </summary>
    private int currentSceneIndex = PlayerPrefs.GetInt("CurrentSceneIndex", 0);
    public int CurrentSceneIndex {
        get {
            return currentSceneIndex;
        }
        set {
            if (currentSceneIndex != value) {
                PlayerPrefs.SetInt("CurrentSceneIndex", value);
                PlayerPrefs.Save();

                currentSceneIndex = value;
            }
        }
    }

    /// <summary>
    /// Defaults to 1 on first run, while the scene index and the counters default to 0.
    /// </summary>
    private int passLevelCount = PlayerPrefs.GetInt("PassLevelCount", 1);
    public int PassLevelCount {
        get {
            return passLevelCount;
        }
        set {
            if (passLevelCount != value) {
                PlayerPrefs.SetInt("PassLevelCount", value);
                PlayerPrefs.Save();

                passLevelCount = value;
                Debug.Log("当前关卡：" + passLevelCount);
            }
        }
    }

    /// <summary>
    /// 当前玩家脸
    /// </summary>
    private int currentPlayerFaceId = PlayerPrefs.GetInt("CurrentPlayerFaceId", 1);
    /// <summary>
    /// Reads go straight to PlayerPrefs with default 1. The change check compares against the
    /// cached field, loaded from the same stored value.
    /// </summary>
    public int CurrentPlayerFaceId {
        get {
            return PlayerPrefs.GetInt("CurrentPlayerFaceId", 1);
        }
        set {
            if (currentPlayerFaceId != value) {
                PlayerPrefs.SetInt("CurrentPlayerFaceId", value);
                PlayerPrefs.Save();

                currentPlayerFaceId = value;
                Debug.Log("CurrentPlayerFaceId:" + CurrentPlayerFaceId);
            }
        }
    }

    /// <summary>
    /// 当前玩家颜色 和脸搭配在一个Fase文件中
    /// </summary>
    private int currentPlayerChangeColor = PlayerPrefs.GetInt("CurrentPlayerChangeColor", 0);
    /// <summary>
    /// Reads go to PlayerPrefs with default 0. The change check uses the cached field, loaded from
    /// the same stored value.
    /// </summary>
    public int CurrentPlayerChangeColor {
        get {
            return PlayerPrefs.GetInt("CurrentPlayerChangeColor", 0);
        }
        set {
            if (currentPlayerChangeColor != value) {
                PlayerPrefs.SetInt("CurrentPlayerChangeColor", value);
                PlayerPrefs.Save();

                currentPlayerChangeColor = value;
                Debug.Log("CurrentPlayerChangeColor:" + CurrentPlayerChangeColor);
            }
        }
    }

    private int currentIntegral = PlayerPrefs.GetInt("CurrentIntegral", 0);

    public int CurrentIntegral {
        get {
            return currentIntegral;
        }
        set {
            // The comparison runs before the clamp, so setting -5 while the field is 0 still
            // writes 0 again. Any negative value is stored as 0.
            if (currentIntegral != value) {
                currentIntegral = Mathf.Max(0, value);
                PlayerPrefs.SetInt("CurrentIntegral", currentIntegral);
                PlayerPrefs.Save();
            }

        }
    }
    /// <summary>
    /// Loaded from PlayerPrefs; the DateTime default when nothing has been saved yet.
    /// </summary>
    private System.DateTime lastSignTime = Convert.ToDateTime(PlayerPrefs.GetString("LastSignTime", null));
    /// <summary>
    /// Starts from the saved count; the LastSignTime setter puts it back to 0 on a new day.
    /// </summary>
    private int todayDisplayAdsCount = PlayerPrefs.GetInt("TodayDisplayAdsCount", 0);
    /// <summary>
    /// 今天展示广告的次数
    /// </summary>
    public int TodayDisplayAdsCount {
        get {
            return todayDisplayAdsCount;
        }
        set {
            if (todayDisplayAdsCount != value) {
                todayDisplayAdsCount = value;
                PlayerPrefs.SetInt("TodayDisplayAdsCount", todayDisplayAdsCount);
                PlayerPrefs.Save();
            }
        }
    }
    /// <summary>
    /// 最近签到时间
    /// </summary>
    public System.DateTime LastSignTime {
        get {
            return lastSignTime;
        }

        set {
            // Only a later calendar date passes, measured in whole days between the Date parts.
            // For example, 23:59 to 00:01 the next day counts. Another time on the same day, or an
            // earlier date, is ignored and the ad count is kept.
            if ((value.Date - LastSignTime.Date).Days > 0) {
                //重置
                TodayDisplayAdsCount = 0;

                PlayerPrefs.SetString("LastSignTime", value.ToString());
                PlayerPrefs.Save();

                lastSignTime = value;
            }
        }
    }

    private System.DateTime lastDisplayAdsTime = Convert.ToDateTime(PlayerPrefs.GetString("LastDisplayAdsTime", null));
    /// <summary>
    /// 最近展示广告的时间
    /// </summary>
    public System.DateTime LastDisplayAdsTime {
        get { return lastDisplayAdsTime; }

        set {
            // Updates only when the new time is more than 10 seconds after the stored one. An
            // earlier or closer time leaves both the field and the stored string unchanged.
            if ((value - lastDisplayAdsTime).TotalSeconds > 10) {
                PlayerPrefs.SetString("LastDisplayAdsTime", value.ToString());
                PlayerPrefs.Save();

                lastDisplayAdsTime = value;
            }
        }
    }

    private string localPlayerName = PlayerPrefs.GetString("LocalPlayerName", string.Empty);
    public string LocalPlayerName {
        get {
            return localPlayerName;
        }

        set {
            if (localPlayerName != value) {
                localPlayerName = value;

                PlayerPrefs.SetString("LocalPlayerName", localPlayerName);
                PlayerPrefs.Save();
            }
        }
    }

    private int killCount = PlayerPrefs.GetInt("KillCount", 0);
    /// <summary>
    /// 全服 排名统计 接入游戏中心
    /// </summary>
    public int KillCount {
        get {
            // Reads PlayerPrefs again and refreshes the cache, so a value written to this key
            // elsewhere shows up here and in the setter's comparison.
            killCount = PlayerPrefs.GetInt("KillCount", 0);
            return killCount;
        }
        set {
            if (killCount != value) {
                killCount = value;

                PlayerPrefs.SetInt("KillCount", killCount);
                PlayerPrefs.Save();

                // Reports after the local save, with the new total as the score.
                GameCenterManager.Instance.ReportScore(killCount, null);
            }
        }
    }

    private int roundGameCount = PlayerPrefs.GetInt("RoundGameCount", 0);
    /// <summary>
    /// Same re-read pattern as KillCount, without a score report.
    /// </summary>
    public int RoundGameCount {
        get {
            roundGameCount = PlayerPrefs.GetInt("RoundGameCount", 0);
            return roundGameCount;
        }
        set {
            if (roundGameCount != value) {
                roundGameCount = value;

                PlayerPrefs.SetInt("RoundGameCount", roundGameCount);
                PlayerPrefs.Save();
            }
        }
    }

    private int winCount = PlayerPrefs.GetInt("WinCount", 0);
    public int WinCount {
        get {
            winCount = PlayerPrefs.GetInt("WinCount", 0);
            return winCount;
        }
        set {
            if (winCount != value) {
                winCount = value;

                PlayerPrefs.SetInt("WinCount", winCount);
                PlayerPrefs.Save();
            }
        }
    }
}
