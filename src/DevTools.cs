/*
 * Static helpers for XML data: loading a text asset from Resources, converting objects to and from
 * XML with XmlSerializer, copying simple public fields between objects, and deleting or writing
 * files under the application data folder. Read and write errors are logged rather than thrown, so
 * readFileXml returns null when the asset cannot be loaded.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

public class DevTools {
    //读xml
    public static string readFileXml(string fileName) {

        try {

            string filePath = R.xmlPath + fileName;

            // A missing asset makes ta null, so ta.text throws and the catch returns null after
            // logging.
            TextAsset ta = (TextAsset)Resources.Load(filePath, typeof(TextAsset));

            return ta.text;

        } catch (Exception e) {
            Debug.Log(e);
        }

        return null;
    }

    /// <summary>
    /// 反序列化
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static object Deserialize(string xml, Type type) {
        XmlSerializer serializer = new XmlSerializer(type);

        using (StringReader reader = new StringReader(xml)) {

            return serializer.Deserialize(reader);
        }
    }

    /// <summary>
    /// 序列化
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string Serializer(object obj) {

        XmlSerializer serializer = new XmlSerializer(obj.GetType());


        using (MemoryStream stream = new MemoryStream()) {

            // The XML is written indented and UTF-8 encoded into memory, then the stream is
            // rewound and read back as a string.
            using (XmlTextWriter xmlWriter = new XmlTextWriter(stream, Encoding.UTF8)) {
                xmlWriter.Formatting = Formatting.Indented;

                serializer.Serialize(xmlWriter, obj);

                stream.Seek(0, 0);

                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {

                    string temp = reader.ReadToEnd();
                    xmlWriter.Close();
                    stream.Close();

                    return temp;
                }
            }
        }
    }

    /// <summary>
    /// 浅拷贝：只复制基本类型和字符串字段
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="old"></param>
    /// <param name="newOne"></param>
    /// <returns></returns>
    public static T copy<T>(object old, T newOne) {
        // GetFields without flags returns only public fields, so private fields and properties are
        // not copied.
        FieldInfo[] info = old.GetType().GetFields();
        foreach (FieldInfo i in info) {
            // Only primitive types (int, float, bool and so on) and types whose name contains
            // "string" are copied; enums, decimal and reference types such as lists are skipped.
            // Each field is looked up on old's runtime type, so newOne must have the same field or
            // SetValue throws.
            if (i.FieldType.IsPrimitive || i.FieldType.Name.ToLower().Contains("string")) {
                i.SetValue(newOne, i.GetValue(old));
            }
        }

        return newOne;
    }
    /// <summary>

    /// 删除文件

    /// </summary>

    /// <param name="fileName"></param>
    public static void deleteFile(string fileName) {
        string path = Application.dataPath + R.slash + fileName;
        // A missing file is skipped without error.
        if (File.Exists(path)) {
            File.Delete(path);
        }
    }

    public static void writeFileXml(string context, string fileName) {

        try {
            string fileUrl = Application.dataPath + "/Resources/Data" + R.slash + fileName;

            // FileMode.Create replaces any existing file, so the whole content is rewritten each
            // time.
            using (FileStream fs = new FileStream(fileUrl, FileMode.Create, FileAccess.Write)) {
                using (StreamWriter sw = new StreamWriter(fs)) {
                    sw.Flush();
                    sw.BaseStream.Seek(0, SeekOrigin.Begin);
                    sw.Write(context);
                    sw.Flush();
                    sw.Close();
                }
            }
        } catch (Exception e) {
            Debug.LogWarning(e);
        }
    }
}
