/*
 * Wraps System.Random behind a lazily created shared instance for integer, float and percentage
 * draws.
 */
using System;
using UnityEngine;


// 随机数产生工厂,用于产生出各种范围的随机数 integer or  float 
public class RamdonFactory
{
    public  static RamdonFactory rf = null;

    private System.Random random;

    public RamdonFactory() {
        init();
    }

    /// <summary>
    /// Later calls return the same object, and therefore draw from the same Random sequence.
    /// </summary>
    public static RamdonFactory instance() {
        if (rf == null) {
            rf = new RamdonFactory();
        }
        return rf;
    }

    public void init() {
        if (random == null) {
            random = new System.Random();
        }
    }

    //随机得到[start,end)之间的整数
    public int getRandom(int start,int end) {
        return random.Next(start, end);
    }
    
    //用GUID组合，获取随机数
    public int getRandomGUID(int start, int end) 
    {
    	// Builds a new Random on every call, seeded from a fresh Guid's hash, so it does not use
    	// the shared generator's sequence.
    	return (new System.Random(Guid.NewGuid().GetHashCode())).Next(start, end);
    }
    

    //随机得到float类型[0,total]间的值
    public float getRandom_f(float total) {
        return (float)(total * random.NextDouble());
    }
    
    //将GUID作为基数，获取随机浮点数
    public float getRandom_f_GUID(float total) 
    {
    	return (float)(total * (new System.Random(Guid.NewGuid().GetHashCode())).NextDouble());
    }

    //使用概率,如:传入40,代表用40%几率产生一个真值
    public bool prob(int prob) 
    {
        // val lies in 0 to 99, so a prob of 0 or less never returns true and a prob of 100 or more
        // always does.
        int val = getRandom(0, 100);
        if (val < prob) {
            return true;
        }
        return false;
    }

    //乘方，如:mathPow(2,3)=8
    public double mathPow(int x, int n) {
        return Math.Pow(x, n);
    }

}
