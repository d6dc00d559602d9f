/*
 * Exposes the Global class to Lua through SLua so that scripts can construct it, call its
 * GetGameName, Init and UnInit methods, and read or write its fields. Every callback follows the
 * same stack protocol: slot 1 holds the Global instance, slot 2 holds an argument or a new value,
 * and a leading true is pushed before any result, with the returned count covering that flag. Any
 * exception is passed to SLua's error helper instead of escaping into native code. The reg method
 * ties the callbacks together by opening the "Global" type table, adding each member, and finally
 * building the metatable, and that order has to be kept.
 */
using SLua;
using System;
using UnityEngine.Scripting;

/// <summary>
/// Preserve stops Unity's managed code stripping from removing this class, because the only
/// references to its callbacks come from delegates handed to the Lua runtime.
/// </summary>
[Preserve]
public class Lua_Global : LuaObject
{
    /// <summary>
    /// Holds no state; every binding member is static and works only on the Global instance it
    /// finds on the Lua stack.
    /// </summary>
    public Lua_Global()
    {

    }

    /// <summary>
    /// MonoPInvokeCallback lets native Lua code call this static method as a function pointer under
    /// ahead-of-time compilation such as IL2CPP. Every callback below carries it for the same
    /// reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int constructor(IntPtr l)
    {
        try
        {
            Global self = new Global();
            // The status flag goes first so the Lua side can test it before it reads the object
            // from the next slot. The return value of 2 counts both pushes.
            pushValue(l, true);
            pushValue(l, self);
            return 2;
        }
        catch (Exception e)
        {
            // The exception is turned into a Lua error by SLua's error helper, and whatever count
            // that helper returns becomes the callback's result.
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int GetGameName(IntPtr l)
    {
        try
        {
            // checkSelf reads slot 1, which is the object a Lua method call passes as self. The
            // cast throws if that object is not a Global, and the catch below reports it.
            Global self = (Global)checkSelf(l);
            PXEnumGameType a1;
            // The game type is read from slot 2 as a PXEnumGameType. A Lua call such as
            // g:GetGameName(t) supplies t here.
            checkEnum(l, 2, out a1);
            var ret = self.GetGameName(a1);
            pushValue(l, true);
            // Returns two values: the status flag, then the name from Global.GetGameName.
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Init(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            // Init takes no argument other than self, so only the flag is pushed and the count is
            // 1.
            self.Init();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    public static int UnInit(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            // Uses the same one-value pattern as Init. Whatever UnInit releases is handled inside
            // Global, not in this binding.
            self.UnInit();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_ROBOT_TYPE_CURRENT(IntPtr l)
    {
        try
        {
            // Each getter, from here to get_CurGame, follows one pattern: read self, push true,
            // push the field, and return 2.
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ROBOT_TYPE_CURRENT);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_ROBOT_TYPE_CURRENT(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.Int32 v;
            // If the value in slot 2 cannot be read as an Int32, the assignment on the next line
            // is never reached and the field keeps its old value.
            checkType(l, 2, out v);
            self.ROBOT_TYPE_CURRENT = v;
            pushValue(l, true);
            // Setters push only the status flag and return 1, so the assigned value is not echoed
            // back to Lua.
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_APP_ID(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.APP_ID);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_APP_ID(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            // APP_ID is written the same way as ROBOT_TYPE_CURRENT. Only the Int32 read from slot
            // 2 reaches the field.
            self.APP_ID = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_APP_TYPE_CURRENT(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.APP_TYPE_CURRENT);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_APP_TYPE_CURRENT(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.Int32 v;
            checkType(l, 2, out v);
            // This is the last of the three Int32 setters; the setters that follow read strings
            // instead.
            self.APP_TYPE_CURRENT = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_RobotSeries(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.RobotSeries);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_RobotSeries(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            // String setters read slot 2 as System.String. A Lua number or other value is
            // converted or rejected by SLua's checkType before the field is touched.
            checkType(l, 2, out v);
            self.RobotSeries = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_VersionUpdate(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.VersionUpdate);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_VersionUpdate(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            // VersionUpdate is stored exactly as Lua passed it; nothing here checks its format.
            self.VersionUpdate = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_Stm32VersionJsonUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Stm32VersionJsonUrl);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_Stm32VersionJsonUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            // The URL setters for Stm32VersionJsonUrl, Stm32VersionUrl, ResourceUrl and HttpUrl
            // pass the string straight to the field without validation.
            self.Stm32VersionJsonUrl = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_Stm32VersionUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Stm32VersionUrl);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_Stm32VersionUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.Stm32VersionUrl = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_LuaCodePath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.LuaCodePath);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_LuaCodePath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            // The path setters for LuaCodePath, ResourcesPath, TempLuaPath, TempBinPath and
            // BuilderPath also store the string unchanged. Any path joining happens inside Global.
            self.LuaCodePath = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_ResourcesPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ResourcesPath);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_ResourcesPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.ResourcesPath = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_TempLuaPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.TempLuaPath);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_TempLuaPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.TempLuaPath = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_TempBinPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.TempBinPath);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_TempBinPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.TempBinPath = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_BuilderPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.BuilderPath);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_BuilderPath(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.BuilderPath = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_ResourceUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.ResourceUrl);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_ResourceUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.ResourceUrl = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_HttpUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.HttpUrl);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_HttpUrl(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            self.HttpUrl = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_Robot_Version(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            // Robot_Version has a getter but no setter in this class; reg registers it with a null
            // setter, so Lua can only read it.
            pushValue(l, self.Robot_Version);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_ProgramBinFile(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            // ProgramBinFile is likewise exposed read-only.
            pushValue(l, self.ProgramBinFile);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_MainGame(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            // MainGame is read-only from Lua, while CurGame below can be both read and written.
            pushValue(l, self.MainGame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int get_CurGame(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.CurGame);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    [Preserve]
    static public int set_CurGame(IntPtr l)
    {
        try
        {
            Global self = (Global)checkSelf(l);
            System.String v;
            checkType(l, 2, out v);
            // This string setter is the only writable member registered after the read-only group.
            self.CurGame = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    static public void reg(IntPtr l)
    {
        // Opens the type table named "Global". Every addMember call that follows fills this table,
        // so it must come first.
        getTypeTable(l, "Global");
        // A member added with only a callback is registered under that callback's method name, so
        // renaming GetGameName, Init or UnInit here changes the name Lua must call.
        addMember(l, GetGameName);
        addMember(l, Init);
        addMember(l, UnInit);
        // Registers a property with its getter and setter. The final true marks it as an instance
        // member, which is why each callback reads self from slot 1.
        addMember(l, "ROBOT_TYPE_CURRENT", get_ROBOT_TYPE_CURRENT, set_ROBOT_TYPE_CURRENT, true);
        addMember(l, "APP_ID", get_APP_ID, set_APP_ID, true);
        addMember(l, "APP_TYPE_CURRENT", get_APP_TYPE_CURRENT, set_APP_TYPE_CURRENT, true);
        addMember(l, "RobotSeries", get_RobotSeries, set_RobotSeries, true);
        addMember(l, "VersionUpdate", get_VersionUpdate, set_VersionUpdate, true);
        addMember(l, "Stm32VersionJsonUrl", get_Stm32VersionJsonUrl, set_Stm32VersionJsonUrl, true);
        addMember(l, "Stm32VersionUrl", get_Stm32VersionUrl, set_Stm32VersionUrl, true);
        addMember(l, "LuaCodePath", get_LuaCodePath, set_LuaCodePath, true);
        addMember(l, "ResourcesPath", get_ResourcesPath, set_ResourcesPath, true);
        addMember(l, "TempLuaPath", get_TempLuaPath, set_TempLuaPath, true);
        addMember(l, "TempBinPath", get_TempBinPath, set_TempBinPath, true);
        addMember(l, "BuilderPath", get_BuilderPath, set_BuilderPath, true);
        addMember(l, "ResourceUrl", get_ResourceUrl, set_ResourceUrl, true);
        addMember(l, "HttpUrl", get_HttpUrl, set_HttpUrl, true);
        // The null setter makes this property read-only to Lua; the same holds for ProgramBinFile
        // and MainGame.
        addMember(l, "Robot_Version", get_Robot_Version, null, true);
        addMember(l, "ProgramBinFile", get_ProgramBinFile, null, true);
        addMember(l, "MainGame", get_MainGame, null, true);
        // CurGame is the only member after the read-only group that gets a setter again.
        addMember(l, "CurGame", get_CurGame, set_CurGame, true);
        // Closes registration by building the metatable. It binds constructor to Lua-side
        // construction and names PXSingleInstance<Global> as the base type, so this call must come
        // after every addMember.
        createTypeMetatable(l, constructor, typeof(Global), typeof(PXSingleInstance<Global>));
    }
}
