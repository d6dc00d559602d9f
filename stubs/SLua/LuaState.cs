// Stand-in for SLua's Lua state, over KeraLua (Lua 5.4): opens a state with the standard libraries,
// registers every binding class of an assembly through its static reg, and runs files and strings.
// Written from the project's callers; C# objects live in Lua as userdata that find their members
// through the tables the bindings fill.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using KeraLua;

namespace SLua
{
    public class LuaState : IDisposable
    {
        const string Bootstrap = @"
local log = ...
local slua = {}
print = function(...)
    local parts = {}
    for i = 1, select('#', ...) do parts[i] = tostring((select(i, ...))) end
    log(table.concat(parts, '\t'))
end
-- A C# function answers with a success flag first: the values after true, or an error after false.
local function check(ok, ...)
    if ok then return ... end
    error((...), 2)
end
function slua.wrap(f)
    return function(...) return check(f(...)) end
end
function slua.index(t, k)
    return t[k]
end
function slua.typetable(name)
    local t = rawget(_G, name)
    if type(t) ~= 'table' then
        t = {}
        rawset(_G, name, t)
    end
    local mt = getmetatable(t)
    if mt == nil then
        local get, set = {}, {}
        mt = { get = get, set = set }
        mt.__index = function(_, k)
            local g = get[k]
            if g then return g(t) end
        end
        mt.__newindex = function(_, k, v)
            if set[k] then set[k](t, v)
            elseif get[k] then error(k .. ' is read-only', 2)
            else rawset(t, k, v) end
        end
        setmetatable(t, mt)
    end
    return t, mt, { fn = {}, get = {}, set = {} }
end
function slua.objectmeta(chain)
    return {
        __cs = true,
        __index = function(o, k)
            for i = 1, #chain do
                local c = chain[i]
                if c.get[k] then return c.get[k](o) end
                if c.fn[k] then return c.fn[k] end
            end
        end,
        __newindex = function(o, k, v)
            for i = 1, #chain do
                local c = chain[i]
                if c.set[k] then c.set[k](o, v) return end
                if c.get[k] then error(k .. ' is read-only', 2) end
            end
            error('no member ' .. tostring(k), 2)
        end,
    }
end
return slua
";
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly KeraLua.LuaFunction log = Log;

        internal readonly Lua lua;
        // The C# functions this state calls, kept alive as long as the state.
        readonly List<KeraLua.LuaFunction> _functions = new List<KeraLua.LuaFunction>();
        internal readonly int sluaRef;
        internal readonly int objectsRef;
        internal readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        internal readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        internal readonly Dictionary<Type, int> instanceTables = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> metatables = new Dictionary<Type, int>();
        internal readonly Dictionary<string, Delegate> delegates = new Dictionary<string, Delegate>();
        internal bool closed;

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            states[lua.Handle] = this;
            lua.LoadString(Bootstrap, "slua");
            lua.PushCFunction(log);
            Check(lua.PCall(1, 1, 0));
            sluaRef = lua.Ref(LuaRegistry.Index);
            lua.NewTable();
            objectsRef = lua.Ref(LuaRegistry.Index);
        }

        public IntPtr L
        {
            get { return lua.Handle; }
        }

        /// <summary>
        /// Calls the static reg of every binding class in the assembly.
        /// </summary>
        public void Bind(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                MethodInfo reg = t.IsSubclassOf(typeof(LuaObject)) ? t.GetMethod("reg", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr) }, null) : null;
                if (reg != null)
                {
                    int top = lua.GetTop();
                    reg.Invoke(null, new object[] { L });
                    lua.SetTop(top);
                }
            }
        }

        /// <summary>
        /// Lets require find the scripts of this folder.
        /// </summary>
        public void AddSearchPath(string folder)
        {
            lua.GetGlobal("package");
            lua.PushString(folder + "?.lua;");
            lua.GetField(-2, "path");
            lua.Concat(2);
            lua.SetField(-2, "path");
            lua.Pop(1);
        }

        public object doString(string chunk, string chunkName = "chunk")
        {
            return Run(lua.LoadString(chunk, chunkName));
        }

        public object doFile(string path)
        {
            return Run(lua.LoadFile(path));
        }

        public void Dispose()
        {
            if (!closed)
            {
                closed = true;
                states.Remove(lua.Handle);
                lua.Close();
            }
        }

        internal static LuaState Get(IntPtr l)
        {
            LuaState s;
            if (!states.TryGetValue(l, out s))
            {
                s = states[Lua.FromIntPtr(l).MainThread.Handle];
            }
            return s;
        }

        /// <summary>
        /// A C# function wrapped so that Lua gets its values or its error.
        /// </summary>
        internal void PushFunction(Lua l, LuaCSFunction f)
        {
            KeraLua.LuaFunction fn = new KeraLua.LuaFunction(f);
            _functions.Add(fn);
            PushHelper(l, "wrap");
            l.PushCFunction(fn);
            Check(l.PCall(1, 1, 0), l);
        }

        internal void PushHelper(Lua l, string name)
        {
            l.RawGetInteger(LuaRegistry.Index, sluaRef);
            l.GetField(-1, name);
            l.Remove(-2);
        }

        object Run(LuaStatus loaded)
        {
            int top = lua.GetTop() - 1;
            Check(loaded);
            Check(lua.PCall(0, -1, 0));
            object ret = lua.GetTop() > top ? LuaObject.toValue(lua, top + 1) : null;
            lua.SetTop(top);
            return ret;
        }

        void Check(LuaStatus status)
        {
            Check(status, lua);
        }

        internal static void Check(LuaStatus status, Lua l)
        {
            if (status != LuaStatus.OK)
            {
                string message = l.ToString(-1);
                l.Pop(1);
                throw new Exception(message);
            }
        }

        static int Log(IntPtr l)
        {
            UnityEngine.Debug.Log(Lua.FromIntPtr(l).ToString(1));
            return 0;
        }
    }
}
