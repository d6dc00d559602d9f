// Stand-in for SLua's LuaDelegation: a Lua function as a C# delegate of the type the binding asks
// for. The same function gives the same delegate, so a handler can be removed as it was added.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;

namespace SLua
{
    public static class LuaDelegation
    {
        public static void checkDelegate<T>(IntPtr l, int p, out T ua) where T : Delegate
        {
            Lua lua = Lua.FromIntPtr(l);
            if (lua.IsNoneOrNil(p))
            {
                ua = null;
                return;
            }
            if (lua.Type(p) != LuaType.Function)
            {
                throw new ArgumentException(string.Format("bad argument #{0} (function expected, got {1})", p, lua.TypeName(p)));
            }
            LuaState s = LuaState.Get(l);
            string key = typeof(T).FullName + "@" + lua.ToPointer(p);
            Delegate d;
            if (!s.delegates.TryGetValue(key, out d))
            {
                MethodInfo invoke = typeof(T).GetMethod("Invoke");
                ParameterExpression[] args = invoke.GetParameters().Select(a => Expression.Parameter(a.ParameterType, a.Name)).ToArray();
                Expression body = Expression.Call(Expression.Constant(new LuaFunction(lua, p)), typeof(LuaFunction).GetMethod("call"),
                    Expression.NewArrayInit(typeof(object), args.Select(a => Expression.Convert(a, typeof(object)))));
                if (invoke.ReturnType != typeof(void))
                {
                    body = Expression.Convert(body, invoke.ReturnType);
                }
                d = Expression.Lambda<T>(body, args).Compile();
                s.delegates[key] = d;
            }
            ua = (T)d;
        }
    }
}
