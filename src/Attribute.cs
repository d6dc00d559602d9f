/*
 * Declares two attributes that each store a single public name string: NameAttribute goes on
 * classes, and VariableDecsAttribute goes on fields, where derived members do not inherit it.
 */
using System;
using System.Runtime.InteropServices;

[AttributeUsage(AttributeTargets.Class)]
public class NameAttribute : System.Attribute
{
    public string name;
    public NameAttribute(string name)
    {
        this.name = name;
    }
}

/// <summary>
/// 变量声明
/// </summary>
[AttributeUsage(AttributeTargets.Field, Inherited = false)]
[ComVisible(true)]
public class VariableDecsAttribute : System.Attribute
{
    public string name;

    public VariableDecsAttribute(string name )
    {
        this.name = name;
    }
}
