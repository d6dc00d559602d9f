/// <summary>
/// 数据类型 of a PXDataObject: a value, or a table of named children.
/// </summary>
public enum TypeDefine
{
    STRING,
    TABLE
}
