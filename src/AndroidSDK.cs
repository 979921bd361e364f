/*
 * Singleton MonoBehaviour that connects the game to Android-side services: Awake sets up ZYTools
 * and the ZYAdAggregate ad component, and hooks their events to handlers. Those handlers track
 * whether each ad zone is ready and pass results on to callbacks the game supplied. Payment,
 * login, quit, toast and event-logging requests go to methods on the current Android activity
 * through UnityPlayer. Native results come back as "1"/other strings to PayCallBack,
 * OnVideoAdCallBack, OnInterstitialAdClick and similar methods, which invoke the stored callback.
 * Online parameters from ZYTools overwrite the static string switches and GameDefine tuning values
 * that the Call_* methods and rate gating read. First start time, accumulated run minutes, rating
 * state and a countdown persist in PlayerPrefs through static properties, which need Instance set
 * by Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/// <summary>
/// Guarantees a ZYTools on this GameObject, so the GetComponent fallback in Awake has something to
/// find when the inspector field is empty.
/// </summary>
[RequireComponent(typeof(ZYTools))]
public class AndroidSDK : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake; the static PlayerPrefs-backed properties below dereference it, so they
	/// cannot run before Awake.
	/// </summary>
	private static AndroidSDK _instance;

	///初始化类
	public ZYTools zyTools;
	///Unity 平台的Key
	public string zyKey;
	///广告SDK聚合初始化类
	public ZYAdAggregate zyAd;
	///聚合广告后台配置
	public ZYAGGlobalConfig defaultConfigAndroid;
	/// <summary>
	/// Readiness flags per ad zone: set true when that zone's ad is received and false when it
	/// fails. Update_BannerIsShow keeps retrying the banner only while zy_Banner is false.
	/// </summary>
	private bool zy_Banner = false;
	private bool zy_Interstitial = false;
	private bool zy_video = false;

	#region 支付回调
	/// <summary>
	/// Holds the callback from the most recent Call_Pay that passed a non-null one; PayCallBack
	/// invokes it and does not clear it.
	/// </summary>
	public AndroidSDKGameEvent<string> PayEvent;
	#endregion
	/// <summary>
	/// Interstitial click callback: ZyAd_KAdClickEvent invokes it without clearing, while
	/// OnInterstitialAdClick invokes it and then sets it to null.
	/// </summary>
	public AndroidSDKGameEvent<bool> onAdByCallBack;
	public AndroidSDKGameEvent<bool> onVideoAdCallBack;
	///评价是否成功回调
	public AndroidSDKGameEvent<bool> onRateSuccess;
	#region 自定义数据(不用修改)
	///游戏时间
	private DateTime start;
	public AndroidSDKGameEvent AddParamCallBack;
	/// <summary>
	/// Used by InterstitialIfShow as the counter in a modulo test; this class only reads it.
	/// </summary>
	public static int TheGameSession = 0;
	[NonSerialized]
	public bool videoLoadAd;
	[NonSerialized]
	public bool if_timing;
	#endregion

	#region 参数(加密时间、判断版本、请求参数次数、评分次数)
	/// 时间间隔,在This间隔内只评价一次
	public static string RateTitleCN = "玩的开心吗？";
	public static string RateTextCN = "给我们一个评价吧，祝你好运！\n";
	public static string RateYesButCN = "现在就去";
	public static string RateNoButCN = "以后再说";
	public static string RateSuccButCN = "感谢您的评价";
	public static string RateTitleEN = "RATE US！";
	public static string RateTextEN = "Please give us a review.And good luck！\n";
	public static string RateYesButEN = "GO";
	public static string RateNoButEN = "No";
	public static string RateSuccButEN = "Thank you for your comment.";
	/// <summary>
	/// These settings are kept as strings because GetParam copies online parameter values in
	/// verbatim. TIME_INTERVAL and RateNumber are parsed in CommentWhether with fallbacks of 30 and
	/// 3.
	/// </summary>
	public static string TIME_INTERVAL= "30";
	public static string RateNumber = "3";
	/// <summary>
	/// An ad zone is enabled only by the exact value "1", so the "0" defaults keep all three zones
	/// off until online parameters turn them on.
	/// </summary>
	public static string BANNER = "0";
	public static string INTERSTITIAL = "0";
	public static string VIDEO = "0";
	/// <summary>
	/// Hour windows as "start-end", several joined by '|', checked inclusively by JudgeTimeRange.
	/// InterstitialNumber "-1" means no interstitials in InterstitialIfShow.
	/// </summary>
	public static string TIME_RANGE = "0-24";
	public static string InterstitialNumber = "-1";

	#endregion

	#region 点击评价（Rate）相关
	private bool banner_succ;
	#endregion

	private string bannnerZoneName = "banner";
	private string interstitialZoneName = "插屏";
	private string videoZoneName = "视频";

	public static AndroidSDK Instance {
		get {
			return _instance;
		}
	}

	/// <summary>
	/// Removes the param-success and rate handlers added in Awake, so ZYTools stops calling into
	/// this destroyed component.
	/// </summary>
	void OnDestroy() {
		zyTools.kOnGetParamBack -= OnGetParamSuccess;
		zyTools.kOnRateBlock -= OnRateSuccess;
	}

	/// <summary>
	/// Even when online parameters fail, ad remote configs are still refreshed, so the zones get
	/// initialized through the refresh success or failure handler.
	/// </summary>
	void OnGetParamError(string errorMessage){
		Debug.Log ("在线参数错误："+errorMessage);
		if(zyAd != null){
			zyAd.RefreshRemoteConfigs(ZYAdAggregate.ZYAGAdZoneType.Banner,ZYAdAggregate.ZYAGAdZoneType.Interstitial,ZYAdAggregate.ZYAGAdZoneType.Video);
		}
	}

	/// <summary>
	/// Order: refresh ad configs, copy the parameters into fields with GetParam, then notify the
	/// game through AddParamCallBack so it reads the updated values.
	/// </summary>
	void OnGetParamSuccess(string msg){
		Debug.Log ("在线参数：" + msg);
		if(zyAd != null){
			zyAd.RefreshRemoteConfigs(ZYAdAggregate.ZYAGAdZoneType.Banner,ZYAdAggregate.ZYAGAdZoneType.Interstitial,ZYAdAggregate.ZYAGAdZoneType.Video);
		}
		GetParam ();
		if (AddParamCallBack != null) {
			AddParamCallBack ();
		}
	}

	void OnRateSuccess(){
		RateSuccess ();
	}
	/// <summary>
	/// A failed load clears only the flag of the zone reported in config; other zones keep their
	/// state.
	/// </summary>
	void ZyAd_KAdFailToReceiveEvent (ZYAGAdPlatformConfig config)
	{
		Debug.Log ("config.zoneType = "+config.zoneType);
		if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner){
			zy_Banner = false;
		}else if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial){
			zy_Interstitial = false;
		}else if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video){
			zy_video = false;
		}
	}

	void ZyAd_KAdReceivedEvent (ZYAGAdPlatformConfig config)
	{
		Debug.Log ("config.zoneType = "+config.zoneType);
		if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Banner){
			zy_Banner = true;
		}else if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial){
			zy_Interstitial = true;
		}else if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video){
			zy_video = true;
		}
	}

	/// <summary>
	/// A skipped video reports "0", so the video callback receives false; ZyAd_KAdCompleteEvent
	/// reports "1" for true.
	/// </summary>
	void ZyAd_KAdSkippedEvent (ZYAGAdPlatformConfig config){
		if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video){
			OnVideoAdCallBack ("0");
		}
	}

	void ZyAd_KAdRequestEvent (ZYAGAdPlatformConfig config)
	{
	}

	void ZyAd_KAdCompleteEvent (ZYAGAdPlatformConfig config)
	{
		Debug.Log ("展示完成");
		if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video){
			OnVideoAdCallBack ("1");
		}
	}

	/// <summary>
	/// Showing an interstitial clears its ready flag, while showing a video sets its flag.
	/// </summary>
	void ZyAd_KAdDisplayEvent (ZYAGAdPlatformConfig config) {
		Debug.Log("正在展示");
		if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial){
			zy_Interstitial = false;
		}else if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Video){
			zy_video = true;
		}
	}

	/// <summary>
	/// Requires both an interstitial zone and a stored callback; the callback is not cleared here.
	/// </summary>
	void ZyAd_KAdClickEvent (ZYAGAdPlatformConfig config)
	{
		if(config.zoneType == ZYAdAggregate.ZYAGAdZoneType.Interstitial && onAdByCallBack != null){
			onAdByCallBack.Invoke(true);
		}
	}

	/// <summary>
	/// Both refresh outcomes initialize all three zones in the same way. The banner is hidden right
	/// after init, so it appears only when CAll_ShowBannerAd is called.
	/// </summary>
	void ZyAd_KRefreshRemoteConfigSucccessEvent(){
		zyAd.InitBanner (bannnerZoneName);
		zyAd.HideBanner(bannnerZoneName);
		zyAd.InitInterstitial (interstitialZoneName);
		zyAd.InitVideo (videoZoneName);
		Debug.Log ("聚合配置获取成功 ");
	}

	void ZyAd_KRefreshRemoteConfigFailedEvent(string errorMessage){
		zyAd.InitBanner (bannnerZoneName);
		zyAd.HideBanner(bannnerZoneName);
		zyAd.InitInterstitial (interstitialZoneName);
		zyAd.InitVideo (videoZoneName);
		Debug.Log ("聚合配置获取失败 ");
	}

    void Awake() {
		// Must come first: the FirstStartTime setter on the next line goes through Instance.
		_instance = this;
		// The setter stores this time only when PlayerPrefs has no FirstStartTime yet, which also
		// turns on if_timing. Later launches keep the first value.
		FirstStartTime = DateTime.Now.ToString ();
		//没有关联上则通过运行时添加获取
		if (zyTools == null) {
			zyTools = gameObject.GetComponent <ZYTools> ();
		}

		zyTools.Init (zyKey, "android", string.Empty);
		zyTools.InitAdsdk ();

		zyTools.kOnGetParamBack += OnGetParamSuccess;
		zyTools.kOnRateBlock += OnRateSuccess;
		zyTools.kOnGetParamError += OnGetParamError;
		Debug.Log ("ZYAD 聚合广告正在运行。。。");
		if(zyAd != null){
			// The default config and all handlers are attached before zyAd.Init is called.
			zyAd.defaultGonfig = defaultConfigAndroid;
			zyAd.kRefreshRemoteConfigFailedEvent += ZyAd_KRefreshRemoteConfigFailedEvent;
			zyAd.kRefreshRemoteConfigSucccessEvent += ZyAd_KRefreshRemoteConfigSucccessEvent;
			zyAd.kAdDisplayEvent += ZyAd_KAdDisplayEvent;
			zyAd.kAdCompleteEvent += ZyAd_KAdCompleteEvent;
			zyAd.kAdRequestEvent += ZyAd_KAdRequestEvent;
			zyAd.kAdSkippedEvent += ZyAd_KAdSkippedEvent;
			zyAd.kAdReceivedEvent += ZyAd_KAdReceivedEvent;
			zyAd.kAdFailToReceiveEvent += ZyAd_KAdFailToReceiveEvent;
			zyAd.kAdClickEvent += ZyAd_KAdClickEvent;
			zyAd.Init ();
		}
		// The serialized image button must be assigned in the inspector; it starts hidden.
		image.gameObject.SetActive (false);
	}

	void Start() {
		// Analytics start and the native Login call run once, after every Awake has finished.
		Umeng.Analytics.Start ();

		//加入统计代码
		AndroidSDK.Instance.CAll_Login ();
	}

	void Update() {
		// Update only forwards the back press to the activity's AppQuit; Application.Quit itself
		// runs only in AppQuit(string).
		if (ClickBack()) {		//外部点击返回按钮响应
			CAll_AppQuit();
		}
	}

	void OnApplicationPause(bool pause) {
		// Pausing adds the whole minutes since start to the persisted RunTime (truncated, so 90
		// seconds adds 1) and saves the countdown. Resuming reloads the countdown and restarts
		// start.
		if (pause) {
			//进入后台,保存当前时间点到临时的变量
			RunTime += (int)(DateTime.Now - start).TotalMinutes;
			SetTiming (timing);
		} else {
			//回到游戏，读取计时状态并获取当前时间点
			if_timing = PlayerPrefs.HasKey ("if_timing") ? (PlayerPrefs.GetInt ("if_timing") == 1 ? true : false) : false;
			timing = GetTiming ();
			start = DateTime.Now;
		}
	}

	void OnApplicationQuit() {
		//退出游戏，存下当前时间点
		RunTime += (int)(DateTime.Now - start).TotalMinutes;
		SetTiming (timing);
	}

	// 调起计费
	public void Call_Pay(string money, string verification,string productid, string paytype,AndroidSDKGameEvent<string> PayCallBack){
		// The Call_Pay overloads differ only in how many strings go to the activity's Pay (4, 3 or
		// 2). A null callback keeps the previously stored PayEvent, and exceptions are only
		// logged.
		try {
			if (PayCallBack != null) {
				PayEvent = PayCallBack;
			}
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("Pay", money,verification,productid,paytype);
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}
	/// <summary>
	/// 调起计费
	/// </summary>
	/// <param name="money">充值金额</param>
	/// <param name="verification">角色ID</param>
	/// <param name="productid">产品ID</param>
	/// <param name="PayCallBack">回调</param>
	public void Call_Pay(string money, string verification,string productid,AndroidSDKGameEvent<string> PayCallBack){
		try {
			if (PayCallBack != null) {
				PayEvent = PayCallBack;
			}
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("Pay", money,verification, productid);
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}
	/// <summary>
	/// 调起计费
	/// </summary>
	/// <param name="money">充值金额</param>
	/// <param name="verification">角色ID</param>
	/// <param name="PayCallBack">回调</param>
	public void Call_Pay(string money, string verification,AndroidSDKGameEvent<string> PayCallBack){
		try {
			if (PayCallBack != null) {
				PayEvent = PayCallBack;
			}
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("Pay", money,verification);
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}
	
	/// 统计
	void CAll_Login() {
		// Same activity-call pattern as Call_Pay, with no arguments and no callback.
		try {
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("Login");
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}
	public void CAll_AppQuit() {
		try {
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("AppQuit");
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}
	
	/// 横幅广告展示调起
	public void CAll_ShowBannerAd() {
		try {
			// Needs BANNER to be exactly "1", a zyAd, and the current hour inside TIME_RANGE.
			// CAll_DestroyBannerAd applies the same checks before hiding.
			if(!BANNER.Equals("1")) return;
			if (zyAd != null && JudgeTimeRange()) {
				zyAd.ShowBanner(bannnerZoneName);
			}
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}

	/// 横幅广告销毁调起
	public void CAll_DestroyBannerAd() {
		try {
			if(!BANNER.Equals("1")) return;
			if (zyAd != null && JudgeTimeRange()) {
				zyAd.HideBanner(bannnerZoneName);
			}
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}
	
	/// 插屏广告展示
	public void CAll_ShowInterstitialAd(AndroidSDKGameEvent<bool> interstitialAdByCallBack) {
		try {
			// The callback is stored before the switch and time checks, so it is kept even when no
			// interstitial is shown.
			if(interstitialAdByCallBack != null) onAdByCallBack = interstitialAdByCallBack;
			if(INTERSTITIAL.Equals("1")){
				if (zyAd != null && JudgeTimeRange()) {
					zyAd.ShowInterstitial(interstitialZoneName);
				}
			}
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}


	///视频广告展示调起
	public void CAll_ShowVideoAd(AndroidSDKGameEvent<bool> videoAdByCallBack) {
		try {
			if(videoAdByCallBack != null) onVideoAdCallBack = videoAdByCallBack;
			if(VIDEO.Equals("1")){
				if (zyAd != null && JudgeTimeRange()) {
					zyAd.ShowVideo(videoZoneName);
				}
			}
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}

	///视频广告初始化调起
	void Call_InitVideoAd() {
		try {
			// The native video init runs only while video is enabled and VideoInitSucc has not yet
			// reported a load.
			if(VIDEO.Equals("1") && !videoLoadAd){
				AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
				jo.Call ("InitVideoAd");
			}
		} catch (Exception e) {
			Debug.LogError (e);
		}
	}

	//调起Android.toast
	public void ShowToast(string text) {
		try {
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("ShowToast", text);
		} catch (Exception e) {
			Debug.LogError (e);
		}

	}

	/// 仅作回调使用   调用 ==== >    CAll_AppQuit()
	public void AppQuit(string str) {

		Application.Quit ();
	}
	/// <summary>
	/// Passes the native result string through unchanged; PayEvent stays set, so later results
	/// reach the same callback until Call_Pay replaces it.
	/// </summary>
	public void PayCallBack(string succ) {
		if (PayEvent != null) {
			PayEvent (succ);
		}
	}
	public void OnInterstitialAdClick(string click) {
		// Resets Time.timeScale to 1 even when no callback is stored. "1" maps to true and
		// anything else to false, then the callback is cleared, so each interstitial needs a new
		// one.
		Time.timeScale = 1F;
		if (onAdByCallBack != null) {
			if ("1".Equals (click)) {
				onAdByCallBack (true);
			} else {
				onAdByCallBack (false);
			}
			onAdByCallBack = null;
		}
	}
	/// 视频广告回调
	public void OnVideoAdCallBack(string show) {
		// Same one-shot pattern as OnInterstitialAdClick, for the video callback.
		Time.timeScale = 1F;
		if (onVideoAdCallBack != null) {
			if ("1".Equals (show)) {
				onVideoAdCallBack (true);
			} else {
				onVideoAdCallBack (false);
			}
			onVideoAdCallBack = null;
		}
	}

	public void VideoInitSucc(string succ){
		// When video is disabled, videoLoadAd stays as it was.
		if(VIDEO.Equals("1"))
			videoLoadAd = "1".Equals (succ);
	}

	public void Rate(AndroidSDKGameEvent<bool> callback,bool proactive) {
		try {
			// A proactive call skips the gating. Otherwise, when CommentWhether refuses, an
			// interstitial may be shown instead and the method returns without storing the
			// callback.
			if (!proactive && !CommentWhether ()) {
				if(InterstitialIfShow()){
					CAll_ShowInterstitialAd(null);
				}
				return;
			}
			//根据系统语言选择提示文本
			if (IsTranslate ()) {
				// IsTranslate picks the CN or EN texts, which GetParam may have replaced from
				// online parameters.
				zyTools.RateWithTip (RateTitleCN,RateTextCN,RateYesButCN,RateNoButCN,RateSuccButCN);
			} else {
				zyTools.RateWithTip (RateTitleEN,RateTextEN,RateYesButEN,RateNoButEN,RateSuccButEN);
			}
			// The callback is stored after the prompt is requested, and any exception in this
			// method is swallowed.
			if (callback != null) {
				onRateSuccess = callback;
			}
		} catch (Exception) {
		}
	}

	//点击评分成功
	public void RateSuccess(){
		//评分成功
		if (onRateSuccess != null) {
			// IsRated is set only when a callback is pending, so a rate event with no stored
			// callback leaves the rated state unchanged.
			IsRated = true;
			onRateSuccess (true);
			onRateSuccess = null;
		}
	}


	/// <summary>
	/// 计算时间差
	/// </summary>
	/// <param name="starttime"></param>
	/// <param name="endtime"></param>
	/// <param name="time">指定输出类型，结果</param>
	/// <returns></returns>
	private int TDOA(System.DateTime starttime, System.DateTime endtime, AndroidSDK._time time){
		// The whole absolute difference in the unit asked, truncated. For example, a 1 hour 30
		// minute gap gives 90 for minutes and 1 for hours. Argument order does not matter because
		// Duration drops the sign.
		TimeSpan span1 = new TimeSpan (starttime.Ticks);
		TimeSpan span2 = new TimeSpan (endtime.Ticks);
		TimeSpan span3 = span1.Subtract (span2).Duration();
		switch(time){
		case AndroidSDK._time.days:
			return (int)span3.TotalDays;
		case AndroidSDK._time.housrs:
			return (int)span3.TotalHours;
		case AndroidSDK._time.minutes:
			return (int)span3.TotalMinutes;
		case AndroidSDK._time.seconds:
			return (int)span3.TotalSeconds;
		default:
			return -1;
		}
	}

	/// <summary>
	/// Not kept in PlayerPrefs, so it starts at 0 each time this component is created and limits
	/// prompts only within that lifetime.
	/// </summary>
	private int rateCountOnDay = 0;
	/// <summary>
	/// Example: first start 45 minutes ago, interval 30, RateNumber 3, count 0, gives true and
	/// raises the count to 1. After three successes, or once IsRated is true, it returns false.
	/// Non-numeric settings fall back to 30 and 3.
	/// </summary>
	private bool CommentWhether() {
		if (!IsRated) {
			int time = TDOA (Convert.ToDateTime (FirstStartTime), System.DateTime.Now, _time.minutes);
			int intTIME_INTERVAL;
			int intervalMinutes =int.TryParse (TIME_INTERVAL, out intTIME_INTERVAL) ? intTIME_INTERVAL : 30;    //评价间隔（分钟）
			int maxRateCount = int.TryParse (RateNumber, out intTIME_INTERVAL) ? intTIME_INTERVAL : 3;        //请求总次数设定
			if (time != -1 && rateCountOnDay < maxRateCount && time >= intervalMinutes) {
				rateCountOnDay++;
				return true;
			}
		}
		Debug.Log ("评价不能展示");
		return false;
	}
	/// 获取广告参数设定
	private void GetParam() {
		try {
			// An empty value keeps the current setting. The whole body shares one try, so a value
			// that fails to parse silently skips every parameter after it.
			if (zyTools.GetParamOf ("BannerIntervalTime") != string.Empty)
				bannernexttime = float.Parse(zyTools.GetParamOf ("BannerIntervalTime"));

			if (zyTools.GetParamOf ("InterstitialNumber") != string.Empty) {
				InterstitialNumber = zyTools.GetParamOf ("InterstitialNumber");
			}

			if (zyTools.GetParamOf ("RateTitleCN") != string.Empty)
				RateTitleCN = zyTools.GetParamOf ("RateTitleCN");
			if (zyTools.GetParamOf ("RateTextCN") != string.Empty)
				RateTextCN = zyTools.GetParamOf ("RateTextCN");
			if (zyTools.GetParamOf ("RateYesButCN") != string.Empty)
				RateYesButCN = zyTools.GetParamOf ("RateYesButCN");
			if (zyTools.GetParamOf ("RateNoButCN") != string.Empty)
				RateNoButCN = zyTools.GetParamOf ("RateNoButCN");
			if (zyTools.GetParamOf ("RateSuccButCN") != string.Empty)
				RateSuccButCN = zyTools.GetParamOf ("RateSuccButCN");

			if (zyTools.GetParamOf ("RateTitleEN") != string.Empty)
				RateTitleEN = zyTools.GetParamOf ("RateTitleEN");
			if (zyTools.GetParamOf ("RateTextEN") != string.Empty)
				RateTextEN = zyTools.GetParamOf ("RateTextEN");
			if (zyTools.GetParamOf ("RateYesButEN") != string.Empty)
				RateYesButEN = zyTools.GetParamOf ("RateYesButEN");
			if (zyTools.GetParamOf ("RateNoButEN") != string.Empty)
				RateNoButEN = zyTools.GetParamOf ("RateNoButEN");
			if (zyTools.GetParamOf ("RateSuccButEN") != string.Empty)
				RateSuccButEN = zyTools.GetParamOf ("RateSuccButEN");

			if (zyTools.GetParamOf ("TimeInterval") != string.Empty)
				TIME_INTERVAL=zyTools.GetParamOf ("TimeInterval");   
			if (zyTools.GetParamOf ("RateNumber") != string.Empty)
				RateNumber=zyTools.GetParamOf ("RateNumber");   
			if (zyTools.GetParamOf ("Banner") != string.Empty)
				BANNER = zyTools.GetParamOf ("Banner");
			if (zyTools.GetParamOf ("Interstitial") != string.Empty)
				INTERSTITIAL = zyTools.GetParamOf ("Interstitial");
			if (zyTools.GetParamOf ("Video") != string.Empty)
				VIDEO = zyTools.GetParamOf ("Video");
			if (zyTools.GetParamOf ("TimeRange") != string.Empty)
				TIME_RANGE = zyTools.GetParamOf ("TimeRange");

            //游戏侧控制参数添加
            if (zyTools.GetParamOf("AdsDisplayIntervalTime") != string.Empty)
            {
                // Game-side tuning values go straight into GameDefine statics and are parsed with
                // int.Parse and float.Parse.
                GameDefine.AdsDisplayIntervalTime = int.Parse(zyTools.GetParamOf("AdsDisplayIntervalTime"));
            }
            if (zyTools.GetParamOf("Lose_Count_AtLevel") != string.Empty) {
				GameDefine.Lose_Count_AtLevel=int.Parse(zyTools.GetParamOf ("Lose_Count_AtLevel"));   
			}
            if (zyTools.GetParamOf("Hit_Trail_Force") != string.Empty) {
				GameDefine.Hit_Trail_Force=float.Parse(zyTools.GetParamOf ("Hit_Trail_Force"));   
			}
            if (zyTools.GetParamOf("Hit_Positive_Force") != string.Empty) {
				GameDefine.Hit_Positive_Force=float.Parse(zyTools.GetParamOf ("Hit_Positive_Force"));   
			}
            if (zyTools.GetParamOf("EasyMode_Weight") != string.Empty) {
				GameDefine.EasyMode_Weight=float.Parse(zyTools.GetParamOf ("EasyMode_Weight"));   
			}
            if (zyTools.GetParamOf("DifficultMode_Weight") != string.Empty) {
				GameDefine.DifficultMode_Weight=float.Parse(zyTools.GetParamOf ("DifficultMode_Weight"));   
			}
            // LEVELTABLE is cleared only when a new count arrives. Without a count, the loop below
            // replaces the existing entries that have a new value.
            if (zyTools.GetParamOf("Level_Table_Count") != string.Empty) {
				GameDefine.Level_Table_Count=int.Parse(zyTools.GetParamOf ("Level_Table_Count"));
				//清空原来的参数
				GameDefine.LEVELTABLE.Clear();
			}
			// Indexes are 1-based. For example, Level_Table_2 = "5,1.5,0.8" stores ALevelSize(5,
			// 1.5, 0.8) under index 2. A value with fewer than three comma fields throws and ends
			// GetParam.
			for (int i = 1;i <= GameDefine.Level_Table_Count;i++) {
				if (zyTools.GetParamOf ("Level_Table_" + i) != string.Empty) {
					string[] dataArr= zyTools.GetParamOf ("Level_Table_" + i).Split(',');
					GameDefine.ALevelSize data = new GameDefine.ALevelSize (int.Parse(dataArr[0]), float.Parse(dataArr[1]), float.Parse(dataArr[2]));
					GameDefine.LEVELTABLE[i] = data;
				}
			}
		}catch(Exception) {
		}
	}


	/// <summary>
	/// A null argument keeps the existing AddParamCallBack.
	/// </summary>
	public void AddParam(AndroidSDKGameEvent addParam)
	{
		if (addParam != null) {
			AddParamCallBack = addParam;
		}
	}

	/// 读取时间存储的参数
	private int GetTiming() {

		// The stored countdown wins; without it the countdown restarts from starttime. Either way,
		// the timing field is updated too.
		if (PlayerPrefs.HasKey ("timing")) {
			timing = PlayerPrefs.GetInt ("timing");			///如果该参数已经存在，则表示游戏时间尚未结束
		} else {
			timing=starttime;							///如果不存在，则表示上一次时间已经结束或者 初始化。则赋予 开始时间
		}
		return timing;
	}
	/// 存储时间的参数
	private void SetTiming(int time) {
		///用于实时存储时间，不支持杀死进程，热重启游戏后返回仍可计算当前时间倒计时状态
		timing = time;
		// Saves the countdown and if_timing together and writes them at once, so a resume after
		// pause restores both.
		PlayerPrefs.SetInt ("timing", time);
		PlayerPrefs.SetInt ("if_timing", if_timing ? 1 : 0);
		PlayerPrefs.Save ();
	}

	private string firstStartTime;							///首次启动时间

	private int runTime;
	private bool isRated;

	/// <summary>
	/// The setter writes only when no value was ever saved, and then turns on if_timing. The getter
	/// prefers PlayerPrefs and returns the field otherwise. The value is DateTime.ToString text,
	/// parsed back with Convert.ToDateTime.
	/// </summary>
	private static string FirstStartTime {
		
		set {
			if (!PlayerPrefs.HasKey ("FirstStartTime")) {
				Instance.firstStartTime = value;
				PlayerPrefs.SetString ("FirstStartTime", Instance.firstStartTime);
				PlayerPrefs.Save ();
				Instance.if_timing=true;			///首次启动游戏，则开启时间监控
			}
		}
		get {
			if(PlayerPrefs.HasKey("FirstStartTime")){
				Instance.firstStartTime =PlayerPrefs.GetString("FirstStartTime");
			}
			return Instance.firstStartTime;
		}
	}
		
	/// <summary>
	/// Total minutes across sessions; each set saves immediately and each get reloads from
	/// PlayerPrefs.
	/// </summary>
	private static int RunTime {

		get {
			if (PlayerPrefs.HasKey ("RunTime")) {
				Instance.runTime = PlayerPrefs.GetInt ("RunTime");
			}
			return Instance.runTime;
		}
		set{
			Instance.runTime = value;
			PlayerPrefs.SetInt ("RunTime", Instance.runTime);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Stored as the bool's ToString text and read back with bool.Parse. The setter changes the
	/// field only while it is false, so once true it stays true, but it rewrites the pref on every
	/// set.
	/// </summary>
	private static bool IsRated {
		get {
			if (PlayerPrefs.HasKey ("IsRated")) {
				Instance.isRated = bool.Parse(PlayerPrefs.GetString ("IsRated"));
			}
			return Instance.isRated;
		}
		set{
			if(!Instance.isRated){
			//已经点过评价，无法刷新。
				Instance.isRated = value;
			}
			PlayerPrefs.SetString ("IsRated", Instance.isRated.ToString());
			Debug.Log (Instance.isRated.ToString());
			PlayerPrefs.Save ();
		}
	}

	[Obsolete("Please use GA.Event instead")]
	public void GA_Event(string name, Dictionary<string,string> dic, int du) {
		try {
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject param = DicToMap (dic);
			jo.Call ("GA_Event",name, param, du);
		} catch (Exception) {
		}
	}

	[Obsolete("Please use GA.Event instead")]
	public void GA_Event(string name, Dictionary<string,string> dic) {
		try {
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject param = DicToMap (dic);
			jo.Call ("GA_Event",name, param);
		} catch (Exception) {
		}
	}

	[Obsolete("Please use GA.Event instead")]
	public void GA_Event(string name) {
		try {
			AndroidJavaClass spaywrap = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = spaywrap.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("GA_Event",name);
		} catch (Exception) {
		}
	}
	/// <summary>
	/// Copies each entry into a new java.util.HashMap through put. A null dictionary returns null,
	/// which is then passed on to GA_Event.
	/// </summary>
	AndroidJavaObject DicToMap(Dictionary<string,string> dictionary){
		
		if ( dictionary == null ) {
			return null;
		}
		
		AndroidJavaObject HashMap = new AndroidJavaObject( "java.util.HashMap");
		foreach (var a in dictionary) {
			HashMap.Call<string>( "put", a.Key, a.Value);
		}
		return HashMap;
	}
	#region 三分钟控制点逻辑
	/// 检查三分钟
	private float nexttime;
	/// <summary>
	/// Value the countdown restarts from when it ends or has no saved state; 0 by default.
	/// </summary>
	[NonSerialized]
	public int starttime = 0;			//三分钟时间
	private int timing;

	/// <summary>
	/// True whenever Escape was pressed this frame, which is how Unity reports the Android back
	/// button.
	/// </summary>
	public bool ClickBack(){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			return true;
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			return true;
		}
		return false;
	}

	public bool IsTranslate() {
		// Any of the three Chinese system-language values selects the CN rate texts.
		return Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional;
	}
	///判断是否上网
	public bool IsNetworking(){
		// Carrier data or local-network reachability counts as online; only NotReachable gives
		// false.
		if (Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork) {
			Debug.Log ("当前为运行商网络（2g、3g、4g）");
			return true;
		}else if(Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork){
			return true;
		}else if(Application.internetReachability==NetworkReachability.NotReachable){
			Debug.Log("没有连接网络");
			return false;
		}
		return false;
	}

	/// 展示计时
	public string ShowTime() {
		// Formats timing seconds as mm:ss with zero padding: 125 gives "02:05". Minutes are not
		// capped, so 6000 gives "100:00".
		int min=timing / 60;
		int sec=timing % 60;
		string mins = min >= 10 ? min.ToString() : "0"+min;
		string secs = sec >= 10 ? sec.ToString() : "0"+sec;
		return mins+":"+secs;
	}

	/// <summary>
	/// Hours are compared inclusively at both ends. With "8-12|20-23", 21 o'clock matches the
	/// second window, and the default "0-24" matches every hour. Any malformed part makes it return
	/// false.
	/// </summary>
	public bool JudgeTimeRange() {
		int nowTime = System.DateTime.Now.Hour;
		try {
			string[] ranges = TIME_RANGE.Split ('|');
			for (int i = 0; i < ranges.Length; i++) {
				string[] pair = ranges [i].Split ('-');
				if (nowTime - int.Parse (pair [0]) >= 0 && nowTime - int.Parse (pair [1]) <= 0)
					return true;
			}
		} catch (Exception) {
			return false;
		}
		return false;
	}


	/// 实时更新时间展示
	public void Update_ThreeMinutes() {
			///if_timing 只有首次游戏才会为真值
			if (if_timing) {
				// Meant to be called every frame. It adds deltaTime until a full second has built
				// up, then removes one second from timing. At zero it turns if_timing off and
				// resets timing to starttime.
				if (timing > 0) {
					if (nexttime >= 1f) {
						timing--;
						nexttime = 0;
					} else {
						nexttime += Time.deltaTime;
					}
				} else {
					if_timing = false;
					timing = starttime;
				}
			}
	}

	public void BannerSuccessShow(string str) {
		// Only the exact string "1" counts as a successful banner.
		banner_succ = "1".Equals (str);
	}

	/// 没有网络则不可展示广告，切换游戏过程逻辑处理
	public void Update_BannerIsShow() {
		try {
			// While no banner has been received, this calls CAll_ShowBannerAd every bannernexttime
			// seconds (10 by default, or BannerIntervalTime). Because bannertime starts at 0, the
			// first call comes on the first update.
			if (!zy_Banner && zyAd != null)
			{
				if (bannertime <= 0) {
					bannertime = bannernexttime;
					Instance.CAll_ShowBannerAd();
				} else {
					bannertime -= Time.deltaTime;
				}
			}
		} catch (Exception) {
			Debug.LogError ("实时更新横幅广告加载错误");
		}
	}

	private float bannertime;
	#endregion


	/// <summary>
	/// Assigned in the inspector and hidden in Awake.
	/// </summary>
	[SerializeField]
	private Button image;

	[HideInInspector]
	public bool if_login;

	/// <summary>
	/// -1 or unparsable means never, and 0 means every time. For n &gt; 0 it shows when
	/// TheGameSession is a multiple of n+1; for example, n = 2 shows at sessions 0, 3, 6.
	/// </summary>
	public bool InterstitialIfShow()
	{
		int number;
		number = int.TryParse (AndroidSDK.InterstitialNumber, out number) ? number  : -1;
		if(number < 0) {
			//不展示插屏
			return false;
		}else if(number == 0){
			//每次进来播放一次插屏
			return true;
		}else if(AndroidSDK.TheGameSession % (number+1) == 0){
			return true;
		}
		return false;
	} 

	/// <summary>
	/// Returns true when the given version has exactly two dot-separated parts. Otherwise it
	/// returns false as soon as any part of Application.version is not greater than the matching
	/// part.
	/// </summary>
	[Obsolete("It's no use!Please")]
	public bool JudgeVersion(string version){
		string[] verar=Application.version.Split('.');
		string[] ver=version.Split('.');
		if (ver.Length != 2) {
			for (int i = 0; i < verar.Length; i++) {
				if (int.Parse(verar[i]) <= int.Parse(ver [i])) {
					return false;
				}
			}
		}
		return true;
	}
	//设置一个默认的banner间隔时间
	float bannernexttime = 10;

	/// <summary>
	/// Units for TDOA; each case returns the truncated total of the gap in that unit.
	/// </summary>
	public enum _time {
		days,
		housrs,
		minutes,
		seconds,
	}


}
