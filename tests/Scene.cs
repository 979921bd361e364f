using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene as the example does, on the engine stand-in.
/// </summary>
static class Scene {
    /// <summary>
    /// Created once, when Scene is first used, and shared by every test of the run.
    /// </summary>
    static readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// A first start: its own PlayerPrefs file, and a parameter file that is absent until Params writes it.
    /// </summary>
    public static void New() {
        // A new GUID names a file no earlier test wrote; PlayerPrefs treats the missing file as
        // empty on first read.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, Guid.NewGuid() + ".json"));
        // This file does not exist until Params writes it, so a ZYTools.Init before that meets a
        // missing file and reports a parameter error.
        Environment.SetEnvironmentVariable("ZY_PARAMS_FILE", Path.Combine(folder, Guid.NewGuid() + ".txt"));
        Restart();
    }

    /// <summary>
    /// The program started again on the same files.
    /// </summary>
    public static void Restart() {
        Engine.Reset();
        // Clears GameSave's private static instance so the next GameSave.Instance is built again.
        typeof(GameSave).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static void Params(string lines) {
        File.WriteAllText(Environment.GetEnvironmentVariable("ZY_PARAMS_FILE"), lines);
    }

    public static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.Frame();
        }
    }

    public static GameObject Car(string name, Vector3 position, Type controller) {
        // Made for the first car of a scene only: at (0, 12, -12), pitched 45 degrees down, it
        // looks at the origin.
        if (!Camera.main) {
            var camera = new GameObject("Main Camera");
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 12, -12);
            camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        }
        var car = new GameObject(name);
        car.transform.position = position;
        car.AddComponent<Rigidbody>();
        car.AddComponent<BumperMovent>();
        car.AddComponent(controller);
        car.AddComponent<AGameRole>();
        return car;
    }

    public static AndroidSDK Sdk() {
        var sdkObject = new GameObject("AndroidSDK");
        // Kept inactive while components are added and zyAd, the default config and the private
        // image button are set, so nothing run on activation sees them unset.
        sdkObject.SetActive(false);
        sdkObject.AddComponent<ZYTools>();
        var sdk = sdkObject.AddComponent<AndroidSDK>();
        sdk.zyAd = sdkObject.AddComponent<ZYAdAggregate>();
        sdk.defaultConfigAndroid = new ZYAGGlobalConfig();
        typeof(AndroidSDK).GetField("image", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sdk, new GameObject("Image").AddComponent<Button>());
        sdkObject.SetActive(true);
        return sdk;
    }

    public static ZYSDKExample Sample() {
        var sampleObject = new GameObject("ZYSDKExample");
        // Same order as Sdk: zyTools and outputText are assigned before activation.
        sampleObject.SetActive(false);
        var sample = sampleObject.AddComponent<ZYSDKExample>();
        sample.zyTools = sampleObject.AddComponent<ZYTools>();
        sample.outputText = sampleObject.AddComponent<Text>();
        sampleObject.SetActive(true);
        return sample;
    }
}
