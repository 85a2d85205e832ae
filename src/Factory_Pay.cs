/*
 * Lazily loads the payment list from its XML file on first access and indexes it by id. It then
 * serves both the shared list and single lookups by id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Factory_Pay
{
    private static Factory_Pay s_Instance;
    private List<Vo_Pay> list;
    private Hashtable hashTable;

    public Factory_Pay()
    {
       
    }

    public static Factory_Pay instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Factory_Pay();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    void Init()
    {
        string xmlStr = DevTools.readFileXml(R.FileName.pay);
        list = DevTools.Deserialize(xmlStr, typeof(List<Vo_Pay>)) as List<Vo_Pay>;

        hashTable = new Hashtable();
        foreach (Vo_Pay item in list)
        {
            // Hashtable.Add throws on a repeated key, so each payment id in the file must be
            // unique.
            hashTable.Add(item.id, item);
        }
    }

    public Vo_Pay getVo(string id)
    {
        // An unknown id returns null instead of throwing.
        if (hashTable.ContainsKey(id))
            return hashTable[id] as Vo_Pay;
        return null;
    }

    public List<Vo_Pay> getList()
    {
        // Returns the shared list itself, not a copy.
        return list;
    }
}
