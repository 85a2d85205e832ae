/*
 * Lazily loads the role list from its XML file on first access and indexes it by id. It then
 * serves both the shared list and single lookups by id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Factory_Role
{
    private static Factory_Role s_Instance;
    private List<Vo_Role> list;
    private Hashtable hashTable;

    public Factory_Role()
    {
       
    }

    public static Factory_Role instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new Factory_Role();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    void Init()
    {
        string xmlStr = DevTools.readFileXml(R.FileName.role);
        list = DevTools.Deserialize(xmlStr, typeof(List<Vo_Role>)) as List<Vo_Role>;

        hashTable = new Hashtable();
        foreach (Vo_Role item in list)
        {
            // Hashtable.Add throws on a repeated key, so each role id in the file must be unique.
            hashTable.Add(item.id, item);
        }
    }

    public Vo_Role getVo(string id)
    {
        // An unknown id returns null instead of throwing.
        if (hashTable.ContainsKey(id))
            return hashTable[id] as Vo_Role;
        return null;
    }

    public List<Vo_Role> getList()
    {
        // Returns the shared list itself; Service clones each entry before handing them out.
        return list;
    }
}
