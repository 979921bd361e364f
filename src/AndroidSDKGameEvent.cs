/// <summary>
/// AndroidSDK 的回调
/// </summary>
public delegate void AndroidSDKGameEvent();

public delegate void AndroidSDKGameEvent<T>(T arg);
