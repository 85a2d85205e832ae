/*
 * Holds game tuning data. Speeds, board offsets, the p_ values and the share and gift texts are
 * plain public fields. Counts, times and scores sit in private backing fields that only ever
 * receive the output of Cxor.SetVal, and they are read back through Cxor.GetVal in their
 * properties. cloneVo runs DevTools.copy and then assigns every backing field directly, so the
 * clone keeps the same stored values whatever DevTools.copy does with private members.
 */
using UnityEngine;

public class Vo_GameData
{
    public float speed_b_Normal = 100f; //篮球速度
    /// <summary>
    /// This slower ball speed sits beside the normal speed of 100.
    /// </summary>
    public float speed_b_Slow = 60f;

    public float speed_l_top = 2f;     //篮圈速度
    public float speed_l_mid = 3f;
    public float speed_l_bottom = 4f;
    public float speed_l_Coefficient = 5f;
    public float time_superbg = 0.1f; 
    /// <summary>
    /// The default boardOffset of 110 lies between boardOffsetMin (66) and boardOffsetMax (200);
    /// nothing in this class clamps it to that range.
    /// </summary>
    public int boardOffsetMin = 66;     //篮筐偏移最小
    public int boardOffsetMax = 200;    //篮筐偏移最大
    public int boardOffset = 110;           //篮框x偏移量
    public int boardInitOffset = 90;        //篮框初始位置x
    public float speedBase = 10f;


    /// <summary>
    /// This field holds only what Cxor.SetVal returned; the gameTime property is the only way to
    /// read or write the plain value.
    /// </summary>
    private float gameTime_;

    /// <summary>
    /// TimeBar divides by this value every frame; float division by 0 gives infinity or NaN rather
    /// than an exception.
    /// </summary>
    public float gameTime
    {
        get
        {
            return Cxor.GetVal(this.gameTime_);
        }
        set
        {
            this.gameTime_ = Cxor.SetVal(value);
        }
    }


    private float addTime_;

    public float addTime
    {
        get
        {
            return Cxor.GetVal(this.addTime_);
        }
        set
        {
            this.addTime_ = Cxor.SetVal(value);
        }
    }


    /// <summary>
    /// Same pattern as gameTime, but for an int: the setter stores the SetVal output and the getter
    /// decodes it with GetVal.
    /// </summary>
    private int ballCount_;

    public int ballCount
    {
        get
        {
            return Cxor.GetVal(this.ballCount_);
        }
        set
        {
            this.ballCount_ = Cxor.SetVal(value);
        }
    }


    /// <summary>
    /// boomCount_Max and boomCount_Coefficient are floats even though their names read as counts;
    /// both go through the float overloads of Cxor.
    /// </summary>
    private float boomCount_Max_;

    public float boomCount_Max
    {
        get
        {
            return Cxor.GetVal(this.boomCount_Max_);
        }
        set
        {
            this.boomCount_Max_ = Cxor.SetVal(value);
        }
    }


    private float boomCount_Coefficient_;

    public float boomCount_Coefficient
    {
        get
        {
            return Cxor.GetVal(this.boomCount_Coefficient_);
        }
        set
        {
            this.boomCount_Coefficient_ = Cxor.SetVal(value);
        }
    }


    /// <summary>
    /// The three time_ properties follow the same encoded float pattern, while time_superbg above
    /// is a plain field.
    /// </summary>
    private float time_slow_;

    public float time_slow
    {
        get
        {
            return Cxor.GetVal(this.time_slow_);
        }
        set
        {
            this.time_slow_ = Cxor.SetVal(value);
        }
    }


    private float time_wide_;

    public float time_wide
    {
        get
        {
            return Cxor.GetVal(this.time_wide_);
        }
        set
        {
            this.time_wide_ = Cxor.SetVal(value);
        }
    }


    private float time_super_;

    public float time_super
    {
        get
        {
            return Cxor.GetVal(this.time_super_);
        }
        set
        {
            this.time_super_ = Cxor.SetVal(value);
        }
    }




    /// <summary>
    /// The four score ints below all use the encoded pattern; to add another one, copy a property
    /// pair and its raw copy in cloneVo.
    /// </summary>
    private int ball2Score_y_;

    public int ball2Score_y
    {
        get
        {
            return Cxor.GetVal(this.ball2Score_y_);
        }
        set
        {
            this.ball2Score_y_ = Cxor.SetVal(value);
        }
    }


    private int ball2Score_r_;

    public int ball2Score_r
    {
        get
        {
            return Cxor.GetVal(this.ball2Score_r_);
        }
        set
        {
            this.ball2Score_r_ = Cxor.SetVal(value);
        }
    }


    private int ball2Score_;

    public int ball2Score
    {
        get
        {
            return Cxor.GetVal(this.ball2Score_);
        }
        set
        {
            this.ball2Score_ = Cxor.SetVal(value);
        }
    }


    private int boomBall2Score_;

    public int boomBall2Score
    {
        get
        {
            return Cxor.GetVal(this.boomBall2Score_);
        }
        set
        {
            this.boomBall2Score_ = Cxor.SetVal(value);
        }
    }


    private int addBallCount_;

    public int addBallCount
    {
        get
        {
            return Cxor.GetVal(this.addBallCount_);
        }
        set
        {
            this.addBallCount_ = Cxor.SetVal(value);
        }
    }

    /// <summary>
    /// The p_ and ctx_ fields have no backing fields, so nothing in cloneVo copies them besides
    /// DevTools.copy.
    /// </summary>
    public int p_wide;
    public int p_slow;
    public int p_addTime;
    public int p_addBall;
    public int p_super;
    public int p_n_y;
    public int p_n_r;

    public string ctx_share;//:分享调用的文案,
    public string ctx_shareTitle;// : 分享标题调用的文案,
    public string ctx_lb;// : 第二个礼包文字,
    public string ctx_lb1;//: 圣诞大礼包文字

    public Vo_GameData cloneVo()
    {
        Vo_GameData vo = new Vo_GameData();

        // The result of DevTools.copy replaces vo, and the raw field copies below are written onto
        // that returned object.
        vo = DevTools.copy(this, vo);

        // All thirteen backing fields are copied raw here. Any new encoded property needs its
        // backing field added to this list.
        vo.boomBall2Score_ = this.boomBall2Score_;
        vo.ball2Score_ = this.ball2Score_;
        vo.ball2Score_r_ = this.ball2Score_r_;
        vo.ball2Score_y_ = this.ball2Score_y_;
        vo.time_super_ = this.time_super_;
        vo.time_wide_ = this.time_wide_;
        vo.time_slow_ = this.time_slow_;
        vo.boomCount_Coefficient_ = this.boomCount_Coefficient_;
        vo.boomCount_Max_ = this.boomCount_Max_;
        vo.ballCount_ = this.ballCount_;
        vo.addTime_ = this.addTime_;
        vo.gameTime_ = this.gameTime_;
        vo.addBallCount_ = this.addBallCount_;

        return vo;


    }


}
