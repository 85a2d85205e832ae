/*
 * Role record made only of plain public fields, so cloneVo relies on DevTools.copy alone.
 */
using UnityEngine;

public class Vo_Role
{

    public string id;
    public string name;
    public float addSpeed;
    public float addTime;
    public float addBall;
    public string des;

    public Vo_Role cloneVo()
    {
        Vo_Role vo = new Vo_Role();

        vo = DevTools.copy<Vo_Role>(this, vo);
        return vo;
    }

}
