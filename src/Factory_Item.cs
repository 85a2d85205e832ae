/*
 * Lazily loads the item list from its XML file on first access and indexes it by id. It then
 * serves both the shared list and single lookups by id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Factory_Item
{
    private static Factory_Item s_Instance;
    private List<Vo_Item> list;
    private Hashtable hashTable;

    public Factory_Item()
    {
       
    }

    public static Factory_Item instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Factory_Item();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    void Init()
    {
        string xmlStr = DevTools.readFileXml(R.FileName.item);
        list = DevTools.Deserialize(xmlStr, typeof(List<Vo_Item>)) as List<Vo_Item>;

        hashTable = new Hashtable();
        foreach (Vo_Item item in list)
        {
            // Hashtable.Add throws on a repeated key, so each item id in the file must be unique.
            hashTable.Add(item.id, item);
        }
    }

    public Vo_Item getVo(string id)
    {
        // An unknown id returns null instead of throwing.
        if (hashTable.ContainsKey(id))
            return hashTable[id] as Vo_Item;
        return null;
    }

    public List<Vo_Item> getList()
    {
        // Returns the shared list itself; Service clones each entry before handing them out.
        return list;
    }
}
