/*
 * Item record whose itemValue is stored only in Cxor-encoded form. cloneVo runs DevTools.copy,
 * then copies the encoded field raw.
 */
using UnityEngine;

public class Vo_Item
{

    public string id;
    public string name;


    private int itemValue_;

    public int itemValue
    {
        get
        {
            return Cxor.GetVal(this.itemValue_);
        }
        set
        {
            this.itemValue_ = Cxor.SetVal(value);
        }
    }



    public Vo_Item cloneVo()
    {
        Vo_Item vo = new Vo_Item();

        vo = DevTools.copy<Vo_Item>(this, vo);


        // Copying the backing field directly moves the stored form without decoding and
        // re-encoding it.
        vo.itemValue_ = this.itemValue_;

        return vo;

    }



}
