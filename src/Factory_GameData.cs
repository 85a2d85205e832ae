/*
 * Lazily loads the single game data record from its XML file on first access. After that it hands
 * out the same shared object each time.
 */
using UnityEngine;

public class Factory_GameData
{
    private static Factory_GameData s_Instance;
    private Vo_GameData vo;

    public Factory_GameData()
    {
       
    }

    public static Factory_GameData instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Factory_GameData();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    void Init()
    {
        string xmlStr = DevTools.readFileXml(R.FileName.gameData);
        // Runs once, on the first read of instance. A result that is not a Vo_GameData leaves vo
        // null, because the as cast yields null.
        vo = DevTools.Deserialize(xmlStr, typeof(Vo_GameData)) as Vo_GameData;
    }

    public Vo_GameData getVo()
    {
        return vo;
    }
}
