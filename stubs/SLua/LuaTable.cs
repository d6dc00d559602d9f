// Stand-in for SLua's LuaVar, LuaTable and LuaFunction: a Lua value held from C# through a registry
// reference, over KeraLua.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    public class LuaVar : IDisposable
    {
        internal readonly LuaState state;
        int _ref;

        internal LuaVar(Lua lua, int p)
        {
            state = LuaState.Get(lua.Handle);
            lua.PushCopy(p);
            _ref = lua.Ref(LuaRegistry.Index);
        }

        internal void push(Lua lua)
        {
            open();
            lua.RawGetInteger(LuaRegistry.Index, _ref);
        }

        /// <summary>
        /// The Lua state of this value; a closed one is an error.
        /// </summary>
        internal Lua open()
        {
            if (state.closed)
            {
                throw new ObjectDisposedException("LuaState", "the Lua state of this value is closed");
            }
            return state.lua;
        }

        public void Dispose()
        {
            if (_ref != 0 && !state.closed)
            {
                state.lua.Unref(LuaRegistry.Index, _ref);
            }
            _ref = 0;
        }
    }

    public class LuaTable : LuaVar, IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        internal LuaTable(Lua lua, int p)
            : base(lua, p)
        {
        }

        /// <summary>
        /// The value under the key as a C# value, found as Lua finds it, through a metatable too.
        /// </summary>
        public object this[string key]
        {
            get
            {
                Lua lua = open();
                int top = lua.GetTop();
                state.PushHelper(lua, "index");
                push(lua);
                lua.PushString(key);
                LuaState.Check(lua.PCall(2, 1, 0), lua);
                object v = LuaObject.toValue(lua, -1);
                lua.SetTop(top);
                return v;
            }
        }

        public int length()
        {
            Lua lua = state.lua;
            push(lua);
            int n = lua.RawLen(-1);
            lua.Pop(1);
            return n;
        }

        public IEnumerator<TablePair> GetEnumerator()
        {
            Lua lua = state.lua;
            List<TablePair> pairs = new List<TablePair>();
            push(lua);
            lua.PushNil();
            while (lua.Next(-2))
            {
                pairs.Add(new TablePair { key = LuaObject.toValue(lua, -2), value = LuaObject.toValue(lua, -1) });
                lua.Pop(1);
            }
            lua.Pop(1);
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(Lua lua, int p)
            : base(lua, p)
        {
        }

        /// <summary>
        /// Calls the function and gives its first result; a Lua error becomes an exception. A byte
        /// array goes as a Lua string, so that the function can read it.
        /// </summary>
        public object call(params object[] args)
        {
            Lua lua = open();
            int top = lua.GetTop();
            push(lua);
            foreach (object a in args)
            {
                if (a is byte[])
                {
                    lua.PushBuffer((byte[])a);
                    continue;
                }
                LuaObject.pushValue(lua.Handle, a);
            }
            LuaState.Check(lua.PCall(args.Length, 1, 0), lua);
            object v = LuaObject.toValue(lua, -1);
            lua.SetTop(top);
            return v;
        }
    }
}
