// The start. Unity is the host, so this plays its part and no more: it builds the scene a Unity scene
// would hold, then runs its frames with the player's input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Pitched 45 degrees down from (0, 12, -12), the camera looks at the origin, where the player's
// car starts.
var camera = new GameObject("Main Camera");
camera.AddComponent<Camera>();
camera.transform.position = new Vector3(0, 12, -12);
camera.transform.rotation = Quaternion.Euler(45, 0, 0);

// The car is active, so each component is enabled as it is added. A component that looks up its
// neighbours when enabled finds only those added before it.
GameObject Car(string name, Vector3 position, Type controller) {
    var car = new GameObject(name);
    car.transform.position = position;
    car.AddComponent<Rigidbody>();
    car.AddComponent<BumperMovent>();
    car.AddComponent(controller);
    car.AddComponent<AGameRole>();
    return car;
}
var player = Car("Player", Vector3.zero, typeof(Joystick));
var ai = Car("AI", new Vector3(8, 0, -4), typeof(AIController));

// The SDK object, its serialized fields filled before it is activated, as a scene would.
var sdkObject = new GameObject("AndroidSDK");
// Kept inactive until its fields are set. On an active object, AddComponent would enable
// AndroidSDK while zyKey, zyAd and the image were still unset.
sdkObject.SetActive(false);
sdkObject.AddComponent<ZYTools>();
var sdk = sdkObject.AddComponent<AndroidSDK>();
sdk.zyKey = "example-key";
sdk.zyAd = sdkObject.AddComponent<ZYAdAggregate>();
sdk.defaultConfigAndroid = new ZYAGGlobalConfig();
var image = new GameObject("Image").AddComponent<Button>();
// The image field is not public, so it is set by reflection, as the scene loader would. Renaming
// the field makes GetField return null and this line throw.
typeof(AndroidSDK).GetField("image", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sdk, image);
sdkObject.SetActive(true);

// The SDK's sample screen.
var sampleObject = new GameObject("ZYSDKExample");
// Inactive for the same reason as the SDK object: its fields must be in place before it is
// enabled.
sampleObject.SetActive(false);
var sample = sampleObject.AddComponent<ZYSDKExample>();
sample.zyTools = sampleObject.AddComponent<ZYTools>();
sample.outputText = sampleObject.AddComponent<Text>();
sample.zyKey = "sample-key";
sample.appId = "sample-app";
sampleObject.SetActive(true);

(string, Action)[] buttons = {
    ("BigPic", sample.OnZYSDKShowBigPicButtonClicked),
    ("ShowTriangle", sample.OnZYSDKShowTriangleAdButtonClicked),
    ("HideTriangle", sample.OnZYSDKHideTriangleAdButtonClicked),
    ("ShowCircle", sample.OnZYSDKShowCircleAdButtonClicked),
    ("HideCircle", sample.OnZYSDKHideCircleAdButtonClicked),
    ("ReviewPort", sample.OnZYSDKReviewPortButtonClicked),
    ("Rate", () => { sample.OnZYSDKRateButtonClicked(); sample.zyTools.AnswerRate(true); }),
    ("CheckSecondReview", sample.OnZYSDKCheckSecondReviewButtonClicked),
};

// Each frame is 0.02 s, the default fixedDeltaTime. Escape at frame 400 quits and ends the loop.
for (int frame = 0; Engine.Running; frame++) {
    if (frame == 25) {
        Console.WriteLine("-- press, then drag to the right");
        // This is the centre of the default 1080 x 1920 screen. The drag at frame 35 goes 300
        // pixels right of it.
        Input.mousePosition = new Vector3(540, 960, 0);
        Input.SetKey(KeyCode.Mouse0, true);
    }
    if (frame == 35) {
        Input.mousePosition = new Vector3(840, 960, 0);
    }
    if (frame == 75) {
        Console.WriteLine("-- release");
        Input.SetKey(KeyCode.Mouse0, false);
    }
    if (frame == 100) {
        Console.WriteLine("-- the player bumps the AI car");
        Engine.Contact(player, ai);
    }
    if (frame == 10) {
        Console.WriteLine("sample screen: " + sample.outputText.text);
    }
    // One button every 10 frames from frame 150. The 8 buttons take frames 150, 160, ..., 220.
    if (frame >= 150 && frame < 150 + 10 * buttons.Length && frame % 10 == 0) {
        var (name, click) = buttons[(frame - 150) / 10];
        click();
        Console.WriteLine("sample screen after " + name + ": " + sample.outputText.text);
    }
    if (frame == 400) {
        Console.WriteLine("-- Escape");
        Input.SetKey(KeyCode.Escape, true);
    }
    Engine.Frame();
    if (frame % 25 == 0) {
        foreach (var car in new[] { player, ai }) {
            Console.WriteLine($"t={frame * 0.02f:F1}s {car.name} at {car.transform.position} heading {car.transform.rotation.eulerAngles.y:F0}");
        }
    }
}
Console.WriteLine("quit");
