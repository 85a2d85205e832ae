/*
 * Holds shared string constants: pieces of the data path, data file names, and the ids of roles,
 * items and pay packages. Each group of ids shares one prefix from ObjectType.
 */
using UnityEngine;

public class R
{

    /// <summary>
    /// These three are static fields, not const, so they can be reassigned at run time, unlike the
    /// nested constants.
    /// </summary>
    public static string xmlPath = "Data/";
    public static string xml = "xml";
    public static string slash = "/"; //windows 平台和ps3平台的文件路径是反斜杠（\），而其他平台是斜杠（/）

    public class FileName
    {
        public const string gameData = "gameData";
        public const string item = "item";
        public const string role = "role";

        public const string pay = "pay";
       
    }
    [SerializeField]
    public class RoleId
    {
        public const string R_1 = "R_1";
        public const string R_2 = "R_2";
        public const string R_3 = "R_3";
    }

    public class ItemId
    {
        public const string DJ_1 = "DJ_1";
        public const string DJ_2 = "DJ_2";
        public const string DJ_3 = "DJ_3";
    }

    /// <summary>
    /// These are the prefixes of the ids below; for example, "R_1" in RoleId starts with R_ and
    /// "P_1" in PayId starts with P_.
    /// </summary>
    public class ObjectType
    {
        public const string R_ = "R_";
        public const string DJ_ = "DJ_";
        public const string P_ = "P_";
    }

    /// <summary>
    /// SDKInterface.paydone maps ware index 1 to P_1 and so on up to 6 to P_6.
    /// </summary>
    public class PayId
    {
        public const string P_1 = "P_1";
        public const string P_2 = "P_2";
        public const string P_3 = "P_3";
        public const string P_4 = "P_4";
        public const string P_5 = "P_5";
        public const string P_6 = "P_6";
    }

    public class share
    {
        public const string png = "rallezo_basketBall.png";
    }
}
