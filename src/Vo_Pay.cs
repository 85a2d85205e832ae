/*
 * Pay package record that names two bought ids with their counts, a money amount and a
 * description. The two counts and money are stored Cxor-encoded; cloneVo runs DevTools.copy and
 * then copies their three backing fields raw.
 */
using UnityEngine;

public class Vo_Pay {
    public string id;
    public string name;

    public string buyId1;

    private int buyCount1_;

    public int buyCount1
    {
        get
        {
            return Cxor.GetVal(this.buyCount1_);
        }
        set
        {
            this.buyCount1_ = Cxor.SetVal(value);
        }
    }

    public string buyId2;
    private int buyCount2_;

    public int buyCount2
    {
        get
        {
            return Cxor.GetVal(this.buyCount2_);
        }
        set
        {
            this.buyCount2_ = Cxor.SetVal(value);
        }
    }


    private int money_;

    public int money
    {
        get
        {
            return Cxor.GetVal(this.money_);
        }
        set
        {
            this.money_ = Cxor.SetVal(value);
        }
    }

    public string des;

    public Vo_Pay cloneVo()
    {
        Vo_Pay vo = new Vo_Pay();

        vo = DevTools.copy<Vo_Pay>(this, vo);

        // Only money_, buyCount1_ and buyCount2_ are assigned here; id, name, buyId1, buyId2 and
        // des are public fields.
        vo.money_ = this.money_;

        vo.buyCount1_ = this.buyCount1_;
        vo.buyCount2_ = this.buyCount2_;


        return vo;

    }
}
