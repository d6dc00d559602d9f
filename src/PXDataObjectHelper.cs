using System.Globalization;
using System.IO;
using LitJson;

/// <summary>
/// 数据读取: a data tree from JSON text. Arrays and objects become tables, an object's children
/// named by their keys; every other value becomes its text.
/// </summary>
public static class PXDataObjectHelper
{
    public static PXDataObject Create(string text)
    {
        return Create(string.Empty, JsonMapper.ToObject(text));
    }

    /// <summary>
    /// isFile: text is the path of the file to read, as in Load.
    /// </summary>
    public static PXDataObject Create(string text, bool isFile)
    {
        return isFile ? Load(text) : Create(text);
    }

    /// <summary>
    /// null when there is no such file.
    /// </summary>
    public static PXDataObject Load(string path)
    {
        if (!File.Exists(path))
        {
            return null;
        }
        return Create(File.ReadAllText(path));
    }

    static PXDataObject Create(string name, JsonData data)
    {
        if (data == null || !(data.IsArray || data.IsObject))
        {
            PXDataObject value = new PXDataObject(name, TypeDefine.STRING);
            value.StringValue = data == null ? null : data.IsDouble ? ((double)data).ToString(CultureInfo.InvariantCulture) : data.ToString();
            return value;
        }
        PXDataObject table = new PXDataObject(name, TypeDefine.TABLE);
        if (data.IsArray)
        {
            for (int i = 0; i < data.Count; i++)
            {
                table.TableValue.Add(Create(i.ToString(), data[i]));
            }
        }
        else
        {
            foreach (string key in data.Keys)
            {
                table.TableValue.Add(Create(key, data[key]));
            }
        }
        return table;
    }
}
