/*
 * Holds static game settings and lookup tables: screen scale, match timing, ad pacing, collision
 * thresholds, difficulty weights, rating-dialog text, player colors and faces, the per-level size
 * table and the rank tiers. The values sit in static fields that other code reads and may
 * overwrite at run time; only Faces loads anything, and it does so on first use. RankList orders
 * five big tiers by rising score, and each tier holds five ranges titled 5 down to 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 我们这个游戏的游戏定义
/// </summary>
public class GameDefine {

    /// <summary>
    /// Computed once, when the class is first used, as the smaller of the width and height ratios
    /// to 1080 × 1920. For example, a 720 × 1280 screen gives 0.667, and 1080 × 2340 gives min(1,
    /// 1.219) = 1.
    /// </summary>
    public static float AutoFitScale = Mathf.Min(Screen.width / 1080f, Screen.height / 1920f);

    private static UnityEngine.Object[] faces;

    /// <summary>
    /// 这一把最终的轮数
    /// </summary>
    public static int This_Runing_RoundCount = 0;
    /// <summary>
    /// 战斗最短时长
    /// </summary>
    public static float Min_FightTime = 2;
    /// <summary>
    /// 战斗最长时长
    /// </summary>
    public static float Max_FightTime = 5;


    /// <summary>
    /// 广告出现的频率值
    /// </summary>
    public static int AdsDisplayFrequency = 2;
    /// <summary>
    /// 广告出现的时间间隔
    /// </summary>
    public static int AdsDisplayIntervalTime = 3;

    /// <summary>
    /// 小碰撞 静态摩擦力 阈值
    /// </summary>
    public static float Hit_Trail_Force = 8;
    /// <summary>
    /// 大碰撞 动态滑 阈值
    /// </summary>
    public static float Hit_Positive_Force = 15;

    /// <summary>
    /// 碰撞回退时的摆幅范围
    /// </summary>
    public static float HitOffset_Max = 3;
    public static float HitOffset_Min = 1;


    /// <summary>
    /// 难度模式权重
    /// </summary>
    public static float EasyMode_Weight = 50;
    public static float DifficultMode_Weight = 50;


    /// <summary>
    /// 玩家一局中输几把 让他过关
    /// </summary>
    public static int Lose_Count_AtLevel = 3;


    /// <summary>
    /// Each text holds two variants split by '|', and each getter returns the second one. A value
    /// set without '|' makes the getter throw IndexOutOfRangeException.
    /// </summary>
    private static string rateTtile = "Did you have fun?|玩得开心么？";
    private static string rateMessage = "Please give us a review.|良心游戏不容易，给个评价暖暖心~    o( =•ω•= )m";
    private static string rateok = "Ok|去评价！";
    /// <summary>
    /// This field is internal, so it can also be read raw with both variants.
    /// </summary>
    internal static string rateCancel = "No|稍后提醒";
    private static string rateBackStr = "Thank you for support!|感谢您的支持~比心~";
    internal static string RateTtile {
        get {
            var l = rateTtile.Split('|');
            return l[1];
        }
        set {
            rateTtile = value;
        }
    }
    internal static string RateMessage {
        get {
            var l = rateMessage.Split('|');
            return l[1];
        }
        set {
            rateMessage = value;
        }
    }
    internal static string Rateok {
        get {
            var l = rateok.Split('|');
            return l[1];
        }
        set {
            rateok = value;
        }
    }
    internal static string RateCancel {
        get {
            var l = rateCancel.Split('|');
            return l[1];
        }
        set {
            rateCancel = value;
        }
    }
    internal static string RateBackStr {
        get {
            var l = rateBackStr.Split('|');
            return l[1];
        }
        set {
            rateBackStr = value;
        }
    }

    /// <summary>
    /// Four opaque colors written as 0–255 values divided by 255, where a component of 1 stands for
    /// 255.
    /// </summary>
    public static List<Color> colors = new List<Color> {
        new Color(204/255f,7/255f,1),
        new Color(9/255f,109/255f,1),
        new Color(73/255f,1,89/255f),
        new Color(248/255f,105/255f,0/255f)
    };

    public static UnityEngine.Object[] Faces {
        get {
            // The result is cached after the first call, even an empty array, so later calls never
            // reload.
            if (faces == null) {
                faces = UnityEngine.Resources.LoadAll("Faces/", typeof(Texture2D));
            }
            return faces;
        }
    }

    /// <summary>
    /// 关卡 每关大小是动态缩放 大小的 但是 质量不变 永远是小怪的质量
    /// </summary>
    public class ALevelSize {
        public int level;
        public float scaleSize;
        public float mass;

        /// <summary>
        /// The table below passes each entry's own key again as _level.
        /// </summary>
        public ALevelSize(int _level,float _scaleSize,float _mass) {
            this.level = _level;
            this.scaleSize = _scaleSize;
            this.mass = _mass;
        }
    }
    /// <summary>
    /// Matches the ten keys of LEVELTABLE, 1 through 10; any other key is absent. Across them,
    /// scale rises from 1.0 to 2.0 and mass from 10 to 24.
    /// </summary>
    public static int Level_Table_Count = 10;

    /// <summary>
    /// 关卡经验表--关卡号，-》质量，大小缩放变化量
    /// </summary>
    public static Dictionary<int, ALevelSize> LEVELTABLE = new Dictionary<int, ALevelSize> {
        { 1,new ALevelSize(1,1f,10) },
        { 2,new ALevelSize(2,1.2f,12) },
        { 3,new ALevelSize(3,1.3f,14) },
        { 4,new ALevelSize(4,1.4f,16) },
        { 5,new ALevelSize(5,1.5f,18) },
        { 6,new ALevelSize(6,1.6f,20) },
        { 7,new ALevelSize(7,1.7f,21) },
        { 8,new ALevelSize(8,1.8f,22) },
        { 9,new ALevelSize(9,1.9f,23) },
        { 10,new ALevelSize(10,2.0f,24) }
    };

    /// <summary>
    /// 排名信息表
    /// </summary>
    public class ARankRange {
        /// <summary>
        /// From and To are inclusive, and each tier starts one past the previous tier's To, so the
        /// table covers 0 to 2000 with no gap. For example, 白银4 starts at 79, right after
        /// 白银5 ends at 78.
        /// </summary>
        public string rankTitle;
        public int rankRangeFrom;
        public int rankRangeTo;
        public int rangLength;
        /// <summary>
        /// Stores the four values as given; nothing checks that from is at most to.
        /// </summary>
        public ARankRange(string _title,int from,int to,int length) {
            rankTitle = _title;
            rankRangeFrom = from;
            rankRangeTo = to;
            rangLength = length;
        }
    }
    /// <summary>
    /// 大段位
    /// </summary>
    public class ABigRankRange {
        string path;

        public List<ARankRange> rangeList = new List<ARankRange>();

        /// <summary>
        /// Starts at int.MaxValue and 0 so the first range replaces both. With no ranges, ScoreMin
        /// stays int.MaxValue and ScoreMax stays 0.
        /// </summary>
        int scoreMin = int.MaxValue;
        int scoreMax;

        public ABigRankRange(string imagePath,params ARankRange[] rankRanges) {
            path = imagePath;
            foreach (var item in rankRanges) {
                rangeList.Add(item);
                // Keeps the lowest From and the highest To over all ranges, so the bronze tier
                // spans 0 to 55 in any argument order.
                scoreMin = scoreMin > item.rankRangeFrom ? item.rankRangeFrom : scoreMin;
                scoreMax = scoreMax < item.rankRangeTo ? item.rankRangeTo : scoreMax;
            }
        }

        public string GetImagePath {
            get {
                return path;
            }
        }

        public int ScoreMin {
            get {
                return scoreMin;
            }
        }

        public int ScoreMax {
            get {
                return scoreMax;
            }
        }
    }

    /// <summary>
    /// 段位等级表
    /// </summary>
    public static List<ABigRankRange> RankList = new List<ABigRankRange>
    {
        new ABigRankRange("Rank/DuanWei_02",new ARankRange("青铜5" ,0,8,16516),
        new ARankRange("青铜4" ,9,17,14315),
        new ARankRange("青铜3" ,18,27,12456),
        new ARankRange("青铜2" ,28,39,11546),
        new ARankRange("青铜1" ,40,55,10686)),

         new ABigRankRange("Rank/DuanWei_01",new ARankRange("白银5" ,56,78,9561),
        new ARankRange("白银4" ,79,102,8615),
        new ARankRange("白银3" ,103,127,7656),
        new ARankRange("白银2" ,128,155,6434),
        new ARankRange("白银1" ,156,190,5767)),

        new ABigRankRange("Rank/DuanWei_04",new ARankRange("黄金5" ,191,234,3564),
        new ARankRange("黄金4" ,235,286,2145),
        new ARankRange("黄金3" ,287,363,1867),
        new ARankRange("黄金2" ,364,453,1567),
        new ARankRange("黄金1" ,454,553,1345)),

        new ABigRankRange("Rank/DuanWei_03",new ARankRange("铂金5" ,554,673,1032),
        new ARankRange("铂金4" ,674,803,973),
        new ARankRange("铂金3" ,804,943,873),
        new ARankRange("铂金2" ,944,1088,645),
        new ARankRange("铂金1" ,1089,1234,532)),

        new ABigRankRange("Rank/DuanWei_05",new ARankRange("钻石5" ,1235,1382,456),
        new ARankRange("钻石4" ,1383,1532,323),
        new ARankRange("钻石3" ,1533,1685,311),
        new ARankRange("钻石2" ,1686,1840,245),
        new ARankRange("钻石1" ,1841,2000,135)),
    };

    public static string[] EUFlagNamePaths = new string[] { "australia", "canada", "france", "india", "italy", "switzeland", "united_kingdom", "united_states" };

}
