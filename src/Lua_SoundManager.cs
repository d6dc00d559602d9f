/*
 * Exposes SoundManager's PlaySound, StopSound and StopAllSound to Lua through SLua. Each wrapper
 * reads the SoundManager instance from stack slot 1 and its arguments from the slots after it. It
 * calls the C# method, pushes true as a success flag and returns how many values it pushed. Any
 * exception is passed to error instead. reg registers the three wrappers on the SoundManager type
 * table.
 */
using System;
using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_SoundManager : LuaObject
{
    public Lua_SoundManager()
    {
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int PlaySound(IntPtr l)
    {
        try
        {
            // argc counts self as well as the arguments, so sm:PlaySound("x") gives 2 and
            // sm:PlaySound("x", t, true) gives 4; the count alone picks the overload.
            int argc = LuaDLL.lua_gettop(l);
            if (argc == 2)
            {
                SoundManager self = (SoundManager)checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                self.PlaySound(a1);
                pushValue(l, true);
                return 1;
            }
            else if (argc == 3)
            {
                SoundManager self = (SoundManager)checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                PXEnumGameType a2;
                checkEnum<PXEnumGameType>(l, 3, out a2);
                self.PlaySound(a1, a2);
                pushValue(l, true);
                return 1;
            }
            else if (argc == 4)
            {
                SoundManager self = (SoundManager)checkSelf(l);
                string a1;
                checkType(l, 2, out a1);
                PXEnumGameType a2;
                checkEnum<PXEnumGameType>(l, 3, out a2);
                bool a3;
                checkType(l, 4, out a3);
                self.PlaySound(a1, a2, a3);
                pushValue(l, true);
                return 1;
            }
            // No count matched, for example a bare call with argc 1 or five values: two results
            // are returned, false and a message, rather than raising a Lua error.
            pushValue(l, false);
            LuaDLL.lua_pushstring(l, "No matched override function to call");
            return 2;
        }
        catch (Exception e)
        {
            // Exceptions from checkSelf, checkType, checkEnum or the call itself end up here, and
            // the count error returns goes back to Lua.
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int StopSound(IntPtr l)
    {
        try
        {
            // Unlike PlaySound there is no count check, so slot 2 must hold the name and slot 3
            // the enum.
            SoundManager self = (SoundManager)checkSelf(l);
            string a1;
            checkType(l, 2, out a1);
            PXEnumGameType a2;
            checkEnum<PXEnumGameType>(l, 3, out a2);
            self.StopSound(a1, a2);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int StopAllSound(IntPtr l)
    {
        try
        {
            SoundManager self = (SoundManager)checkSelf(l);
            self.StopAllSound();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    public static void reg(IntPtr l)
    {
        // The type table is fetched first so that each addMember lands in it, and
        // createTypeMetatable comes last and records PXSinletonMonoBehaviour<SoundManager> as the
        // base type.
        getTypeTable(l, "SoundManager");
        addMember(l, PlaySound);
        addMember(l, StopSound);
        addMember(l, StopAllSound);
        createTypeMetatable(l, null, typeof(SoundManager), typeof(PXSinletonMonoBehaviour<SoundManager>));
    }
}
