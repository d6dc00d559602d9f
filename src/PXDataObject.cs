using System.Collections.Generic;

/// <summary>
/// 数据对象: a node of a data tree, a string value or a table of children.
/// </summary>
public class PXDataObject
{
    /// <summary>
    /// The children of a table, in order.
    /// </summary>
    public class Table : List<PXDataObject>
    {
        public int Length
        {
            get { return Count; }
        }
    }

    public PXDataObject(string name, TypeDefine type)
    {
        Name = name;
        Type = type;
        if (type == TypeDefine.TABLE)
        {
            TableValue = new Table();
        }
    }

    public string Name { get; private set; }

    public TypeDefine Type { get; private set; }

    public string StringValue { get; set; }

    public Table TableValue { get; private set; }

    /// <summary>
    /// The child of that name, or null.
    /// </summary>
    public PXDataObject this[string name]
    {
        get
        {
            return TableValue == null ? null : TableValue.Find(child => child.Name == name);
        }
    }
}
