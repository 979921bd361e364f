// Stand-in for the ZY ad aggregator. There is no ad server: remote configs fall back on defaultGonfig,
// an initialised zone raises request then received, and showing it raises display then complete.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZYAGGlobalConfig {
}

public class ZYAGAdPlatformConfig {
    public ZYAdAggregate.ZYAGAdZoneType zoneType;
}

public class ZYAdAggregate : MonoBehaviour {
    public enum ZYAGAdZoneType {
        Banner,
        Interstitial,
        Video,
    }

    public ZYAGGlobalConfig defaultGonfig;

    public event Action kRefreshRemoteConfigSucccessEvent;
    public event Action<string> kRefreshRemoteConfigFailedEvent;
    public event Action<ZYAGAdPlatformConfig> kAdRequestEvent;
    public event Action<ZYAGAdPlatformConfig> kAdReceivedEvent;
    public event Action<ZYAGAdPlatformConfig> kAdFailToReceiveEvent;
    public event Action<ZYAGAdPlatformConfig> kAdDisplayEvent;
    public event Action<ZYAGAdPlatformConfig> kAdCompleteEvent;
    public event Action<ZYAGAdPlatformConfig> kAdSkippedEvent;
    public event Action<ZYAGAdPlatformConfig> kAdClickEvent;

    readonly Dictionary<string, ZYAGAdZoneType> zones = new Dictionary<string, ZYAGAdZoneType>();

    public void Init() {
        Debug.Log("ZYAdAggregate: started");
    }

    public void RefreshRemoteConfigs(params ZYAGAdZoneType[] zoneTypes) {
        if (defaultGonfig != null) {
            kRefreshRemoteConfigSucccessEvent?.Invoke();
        } else {
            kRefreshRemoteConfigFailedEvent?.Invoke("no ad server and no default config");
        }
    }

    public void InitBanner(string zoneName) {
        InitZone(zoneName, ZYAGAdZoneType.Banner);
    }

    public void ShowBanner(string zoneName) {
        Show(zoneName);
    }

    public void HideBanner(string zoneName) {
        Debug.Log("Banner hidden: " + zoneName);
    }

    public void InitInterstitial(string zoneName) {
        InitZone(zoneName, ZYAGAdZoneType.Interstitial);
    }

    public void ShowInterstitial(string zoneName) {
        Show(zoneName);
    }

    public void InitVideo(string zoneName) {
        InitZone(zoneName, ZYAGAdZoneType.Video);
    }

    public void ShowVideo(string zoneName) {
        Show(zoneName);
    }

    void InitZone(string zoneName, ZYAGAdZoneType zoneType) {
        zones[zoneName] = zoneType;
        var config = new ZYAGAdPlatformConfig { zoneType = zoneType };
        kAdRequestEvent?.Invoke(config);
        kAdReceivedEvent?.Invoke(config);
    }

    void Show(string zoneName) {
        if (!zones.TryGetValue(zoneName, out var zoneType)) {
            Debug.Log("Ad zone not initialised: " + zoneName);
            return;
        }
        Debug.Log(zoneType + " ad shown: " + zoneName);
        var config = new ZYAGAdPlatformConfig { zoneType = zoneType };
        kAdDisplayEvent?.Invoke(config);
        kAdCompleteEvent?.Invoke(config);
    }
}
