// Stand-in for SLua's LuaObject, the base of every binding: pushing and checking values, and filling
// the type tables of the bindings, over KeraLua. Written from the bindings' calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace SLua
{
    public delegate int LuaCSFunction(IntPtr l);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public sealed class CustomLuaClassAttribute : Attribute
    {
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l)
        {
            return Lua.FromIntPtr(l).GetTop();
        }

        public static void lua_pushstring(IntPtr l, string s)
        {
            Lua.FromIntPtr(l).PushString(s);
        }

        public static void lua_pop(IntPtr l, int n)
        {
            Lua.FromIntPtr(l).Pop(n);
        }
    }

    public class LuaObject
    {
        public static int lua_gettop(IntPtr l)
        {
            return LuaDLL.lua_gettop(l);
        }

        public static void lua_pushstring(IntPtr l, string s)
        {
            LuaDLL.lua_pushstring(l, s);
        }

        public static void pushValue(IntPtr l, bool v)
        {
            Lua.FromIntPtr(l).PushBoolean(v);
        }

        public static void pushValue(IntPtr l, int v)
        {
            Lua.FromIntPtr(l).PushInteger(v);
        }

        public static void pushValue(IntPtr l, short v)
        {
            Lua.FromIntPtr(l).PushInteger(v);
        }

        public static void pushValue(IntPtr l, byte v)
        {
            Lua.FromIntPtr(l).PushInteger(v);
        }

        public static void pushValue(IntPtr l, string v)
        {
            Lua.FromIntPtr(l).PushString(v);
        }

        /// <summary>
        /// null becomes nil, numbers and enums numbers, tables and functions themselves, and any
        /// other object a userdata that finds its members through its type's bindings.
        /// </summary>
        public static void pushValue(IntPtr l, object o)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (o == null)
            {
                lua.PushNil();
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean:
                    lua.PushBoolean((bool)o);
                    return;
                case TypeCode.String:
                    lua.PushString((string)o);
                    return;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    lua.PushInteger(Convert.ToInt64(o));
                    return;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    lua.PushNumber(Convert.ToDouble(o));
                    return;
            }
            LuaVar v = o as LuaVar;
            if (v != null)
            {
                v.push(lua);
                return;
            }
            pushObject(lua, LuaState.Get(l), o);
        }

        static void pushObject(Lua lua, LuaState s, object o)
        {
            int id;
            lua.RawGetInteger(LuaRegistry.Index, s.objectsRef);
            if (s.ids.TryGetValue(o, out id))
            {
                lua.RawGetInteger(-1, id);
                lua.Remove(-2);
                return;
            }
            id = s.objects.Count + 1;
            s.ids[o] = id;
            s.objects[id] = o;
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), id);
            pushMetatable(lua, s, o.GetType());
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, id);
            lua.Remove(-2);
        }

        /// <summary>
        /// The members of an object are those of its type and of its base types that have bindings,
        /// the nearest first.
        /// </summary>
        static void pushMetatable(Lua lua, LuaState s, Type type)
        {
            int mt;
            if (!s.metatables.TryGetValue(type, out mt))
            {
                s.PushHelper(lua, "objectmeta");
                lua.NewTable();
                int n = 0;
                for (Type t = type; t != null; t = t.BaseType)
                {
                    int members;
                    if (s.instanceTables.TryGetValue(t, out members))
                    {
                        lua.RawGetInteger(LuaRegistry.Index, members);
                        lua.RawSetInteger(-2, ++n);
                    }
                }
                LuaState.Check(lua.PCall(1, 1, 0), lua);
                mt = lua.Ref(LuaRegistry.Index);
                s.metatables[type] = mt;
            }
            lua.RawGetInteger(LuaRegistry.Index, mt);
        }

        internal static object toObject(Lua lua, int p)
        {
            if (lua.Type(p) != LuaType.UserData || lua.GetMetaField(p, "__cs") == LuaType.Nil)
            {
                return null;
            }
            lua.Pop(1);
            return LuaState.Get(lua.Handle).objects[Marshal.ReadInt32(lua.ToUserData(p))];
        }

        /// <summary>
        /// The C# value of a Lua value: a number is a double.
        /// </summary>
        internal static object toValue(Lua lua, int p)
        {
            switch (lua.Type(p))
            {
                case LuaType.Boolean:
                    return lua.ToBoolean(p);
                case LuaType.Number:
                    return lua.ToNumber(p);
                case LuaType.String:
                    return lua.ToString(p, false);
                case LuaType.Table:
                    return new LuaTable(lua, p);
                case LuaType.Function:
                    return new LuaFunction(lua, p);
                case LuaType.UserData:
                    return toObject(lua, p);
            }
            return null;
        }

        public static object checkSelf(IntPtr l)
        {
            object self = toObject(Lua.FromIntPtr(l), 1);
            if (self == null)
            {
                throw new ArgumentException("no object to call the method on; call it with ':'");
            }
            return self;
        }

        static Exception argError(Lua lua, int p, string expected)
        {
            return new ArgumentException(string.Format("bad argument #{0} ({1} expected, got {2})", p, expected, lua.TypeName(p)));
        }

        static double checkNumber(Lua lua, int p)
        {
            if (lua.Type(p) != LuaType.Number)
            {
                throw argError(lua, p, "number");
            }
            return lua.ToNumber(p);
        }

        public static void checkType(IntPtr l, int p, out int v)
        {
            v = (int)checkNumber(Lua.FromIntPtr(l), p);
        }

        public static void checkType(IntPtr l, int p, out byte v)
        {
            v = Convert.ToByte(checkNumber(Lua.FromIntPtr(l), p));
        }

        public static void checkType(IntPtr l, int p, out bool v)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (lua.Type(p) != LuaType.Boolean)
            {
                throw argError(lua, p, "boolean");
            }
            v = lua.ToBoolean(p);
        }

        public static void checkType(IntPtr l, int p, out string v)
        {
            Lua lua = Lua.FromIntPtr(l);
            LuaType t = lua.Type(p);
            if (t != LuaType.String && t != LuaType.Number && t != LuaType.Nil && t != LuaType.None)
            {
                throw argError(lua, p, "string");
            }
            v = lua.IsNoneOrNil(p) ? null : lua.ToString(p, false);
        }

        public static void checkType(IntPtr l, int p, out float v)
        {
            v = (float)checkNumber(Lua.FromIntPtr(l), p);
        }

        /// <summary>
        /// A char is its code, a number.
        /// </summary>
        public static void checkType(IntPtr l, int p, out char v)
        {
            v = (char)(int)checkNumber(Lua.FromIntPtr(l), p);
        }

        /// <summary>
        /// The values of a Lua table from index 1 on; nil is null.
        /// </summary>
        public static void checkType(IntPtr l, int p, out List<object> v)
        {
            Lua lua = Lua.FromIntPtr(l);
            v = null;
            if (!checkTable(lua, p))
            {
                return;
            }
            v = new List<object>();
            for (int i = 1; i <= lua.RawLen(p); i++)
            {
                lua.RawGetInteger(p, i);
                v.Add(toValue(lua, lua.GetTop()));
                lua.Pop(1);
            }
        }

        /// <summary>
        /// The keys and values of a Lua table as strings; nil is null.
        /// </summary>
        public static void checkType(IntPtr l, int p, out Dictionary<string, string> v)
        {
            Lua lua = Lua.FromIntPtr(l);
            v = null;
            if (!checkTable(lua, p))
            {
                return;
            }
            v = new Dictionary<string, string>();
            lua.PushNil();
            while (lua.Next(p))
            {
                lua.PushCopy(-2);
                v[lua.ToString(-1, false)] = lua.ToString(-2, false);
                lua.Pop(2);
            }
        }

        /// <summary>
        /// True for a table, false for nil; anything else is an error.
        /// </summary>
        static bool checkTable(Lua lua, int p)
        {
            if (lua.IsNoneOrNil(p))
            {
                return false;
            }
            if (lua.Type(p) != LuaType.Table)
            {
                throw argError(lua, p, "table");
            }
            return true;
        }

        public static void checkType<T>(IntPtr l, int p, out T v)
        {
            Lua lua = Lua.FromIntPtr(l);
            object o = toValue(lua, p);
            if (o is T || (o == null && !typeof(T).IsValueType && lua.IsNoneOrNil(p)))
            {
                v = (T)o;
                return;
            }
            throw argError(lua, p, typeof(T).Name);
        }

        public static void checkEnum<T>(IntPtr l, int p, out T v) where T : struct, Enum
        {
            v = (T)Enum.ToObject(typeof(T), (long)checkNumber(Lua.FromIntPtr(l), p));
        }

        /// <summary>
        /// A Lua table of numbers, or a byte array that was pushed.
        /// </summary>
        public static void checkArray(IntPtr l, int p, out byte[] v)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (lua.Type(p) == LuaType.Table)
            {
                v = new byte[lua.RawLen(p)];
                for (int i = 0; i < v.Length; i++)
                {
                    lua.RawGetInteger(p, i + 1);
                    v[i] = Convert.ToByte(checkNumber(lua, lua.GetTop()));
                    lua.Pop(1);
                }
                return;
            }
            v = toObject(lua, p) as byte[];
            if (v == null && !lua.IsNoneOrNil(p))
            {
                throw argError(lua, p, "byte array");
            }
        }

        public static bool matchType(IntPtr l, int total, int from, params Type[] types)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (total - from + 1 != types.Length)
            {
                return false;
            }
            for (int i = 0; i < types.Length; i++)
            {
                if (!matchType(lua, from + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        static bool matchType(Lua lua, int p, Type t)
        {
            switch (lua.Type(p))
            {
                case LuaType.Nil:
                    return !t.IsValueType;
                case LuaType.Number:
                    return t == typeof(object) || t.IsPrimitive || t.IsEnum;
                case LuaType.String:
                    return t == typeof(object) || t == typeof(string);
                case LuaType.Boolean:
                    return t == typeof(object) || t == typeof(bool);
            }
            return t.IsInstanceOfType(toValue(lua, p));
        }

        public static int error(IntPtr l, Exception e)
        {
            // Only the exception's message is pushed here, whereas SLua itself pushes the whole
            // exception text, including its type and stack trace.
            return error(l, e.Message);
        }

        public static int error(IntPtr l, string message)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.PushBoolean(false);
            lua.PushString(message);
            return 2;
        }

        /// <summary>
        /// Opens the global type table of that name, a table that already exists included, for the
        /// addMember calls that follow; createTypeMetatable closes it.
        /// </summary>
        public static void getTypeTable(IntPtr l, string name)
        {
            Lua lua = Lua.FromIntPtr(l);
            LuaState.Get(l).PushHelper(lua, "typetable");
            lua.PushString(name);
            LuaState.Check(lua.PCall(1, 3, 0), lua);
        }

        public static void getEnumTable(IntPtr l, string name)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (lua.GetGlobal(name) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushCopy(-1);
                lua.SetGlobal(name);
            }
        }

        /// <summary>
        /// A function is named after its method; a trailing _s marks a static one, called on the
        /// type table with its arguments from slot 1.
        /// </summary>
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            Lua lua = Lua.FromIntPtr(l);
            int members = lua.GetTop();
            string name = func.Method.Name;
            if (name.EndsWith("_s"))
            {
                lua.PushString(name.Substring(0, name.Length - 2));
                LuaState.Get(l).PushFunction(lua, func);
                lua.RawSet(members - 2);
                return;
            }
            lua.GetField(members, "fn");
            LuaState.Get(l).PushFunction(lua, func);
            lua.SetField(-2, name);
            lua.Pop(1);
        }

        /// <summary>
        /// A property of the instances, or of the type table itself when instance is false; a
        /// property without a setter is read-only.
        /// </summary>
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            Lua lua = Lua.FromIntPtr(l);
            int owner = instance ? lua.GetTop() : lua.GetTop() - 1;
            LuaState s = LuaState.Get(l);
            lua.GetField(owner, "get");
            s.PushFunction(lua, get);
            lua.SetField(-2, name);
            lua.Pop(1);
            if (set != null)
            {
                lua.GetField(owner, "set");
                s.PushFunction(lua, set);
                lua.SetField(-2, name);
                lua.Pop(1);
            }
        }

        /// <summary>
        /// An enum value in the table getEnumTable opened.
        /// </summary>
        public static void addMember(IntPtr l, int v, string name)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.PushInteger(v);
            lua.SetField(-2, name);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        /// <summary>
        /// Closes the type table: its instance members become those of the type, and with a
        /// constructor the type table can be called, the table itself in slot 1. The members of
        /// the parent are found through the type's own base types.
        /// </summary>
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            // The parent argument is ignored here, whereas SLua stores the metatable of the
            // nearest bound parent type under __parent.
            Lua lua = Lua.FromIntPtr(l);
            LuaState s = LuaState.Get(l);
            int top = lua.GetTop();
            lua.PushCopy(top);
            s.instanceTables[self] = lua.Ref(LuaRegistry.Index);
            if (con != null)
            {
                s.PushFunction(lua, con);
                lua.SetField(top - 1, "__call");
            }
            lua.SetTop(top - 3);
        }
    }
}
