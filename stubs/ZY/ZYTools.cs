// Stand-in for the ZY SDK's ZYTools component. There is no parameter server: Init reads the online
// parameters, key=value lines, from the file named by the ZY_PARAMS_FILE environment variable (default:
// zyparams.txt beside the program) and answers on the next frame. Dialogs and ads are log lines; the host
// answers the rate dialog with AnswerRate.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ZYTools : MonoBehaviour {
    public delegate void CheckSecondReviewStatusCallback(bool isReviewStatus);

    public event Action<string> kOnGetParamBack;
    public event Action<string> kOnGetParamError;
    public event Action kOnRateBlock;
    public event Action kOnBigPicClose;

    readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
    string paramText;
    string paramError;
    bool paramAnswered = true;

    /// <summary>
    /// The rate dialog on show (title, message, yes, no, thanks), or null.
    /// </summary>
    public string[] RateTip { get; private set; }

    public void Init(string key, string platform, string appId) {
        Debug.Log("ZYTools.Init: " + key + " " + platform + " " + appId);
        string path = Environment.GetEnvironmentVariable("ZY_PARAMS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "zyparams.txt");
        try {
            paramText = File.ReadAllText(path);
            foreach (var line in paramText.Split('\n')) {
                var pair = line.TrimEnd('\r').Split('=', 2);
                if (pair.Length == 2) {
                    parameters[pair[0]] = pair[1];
                }
            }
        } catch (IOException e) {
            paramError = e.Message;
        }
        paramAnswered = false;
    }

    void Update() {
        if (paramAnswered) {
            return;
        }
        paramAnswered = true;
        if (paramError == null) {
            kOnGetParamBack?.Invoke(paramText);
        } else {
            kOnGetParamError?.Invoke(paramError);
        }
    }

    public void InitAdsdk() {
        Debug.Log("ZYTools: ad SDK started");
    }

    public string GetParamOf(string name) {
        return parameters.TryGetValue(name, out var value) ? value : string.Empty;
    }

    public void RateWithTip(string title, string message, string yes, string no, string thanks) {
        RateTip = new[] { title, message, yes, no, thanks };
        Debug.Log("Rate dialog: " + string.Join(" | ", RateTip));
    }

    /// <summary>
    /// The player's answer to the rate dialog: yes thanks them and raises kOnRateBlock.
    /// </summary>
    public void AnswerRate(bool yes) {
        string[] tip = RateTip;
        RateTip = null;
        if (tip != null && yes) {
            Debug.Log(tip[4]);
            kOnRateBlock?.Invoke();
        }
    }

    public void ShowBigPic() {
        Debug.Log("Big picture ad shown and closed");
        kOnBigPicClose?.Invoke();
    }

    public void ShowAdTriangle() {
        Debug.Log("Triangle ad shown");
    }

    public void HideAdTriangle() {
        Debug.Log("Triangle ad hidden");
    }

    public void ShowAdCircle() {
        Debug.Log("Circle ad shown");
    }

    public void HideAdCircle() {
        Debug.Log("Circle ad hidden");
    }

    public void ReviewPort() {
        Debug.Log("Review page opened");
    }

    /// <summary>
    /// Answers from the online parameter SecondReview ("1" is true).
    /// </summary>
    public void CheckSecondReviewStatus(CheckSecondReviewStatusCallback callback) {
        callback(GetParamOf("SecondReview") == "1");
    }
}
