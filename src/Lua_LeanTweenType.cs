/*
 * Exposes the LeanTweenType enum to Lua as a table named "LeanTweenType", where each entry maps a
 * member name to its integer value. reg opens that table with getEnumTable, adds one entry per
 * member, and then pops the table so the Lua stack is back at the depth it had on entry. Easing
 * curves, shake and punch styles, loop modes and animationCurve all go into the same flat table.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_LeanTweenType : LuaObject
{
	static public void reg(IntPtr l) {
		// Every addMember call below writes into the table that this call leaves on top of the
		// stack, so it has to come first.
		getEnumTable(l,"LeanTweenType");
		// The value is cast to int, so Lua code sees plain numbers and compares them numerically,
		// for example LeanTweenType.linear == value.
		addMember(l,(int)LeanTweenType.notUsed,"notUsed");
		addMember(l,(int)LeanTweenType.linear,"linear");
		addMember(l,(int)LeanTweenType.easeOutQuad,"easeOutQuad");
		addMember(l,(int)LeanTweenType.easeInQuad,"easeInQuad");
		addMember(l,(int)LeanTweenType.easeInOutQuad,"easeInOutQuad");
		addMember(l,(int)LeanTweenType.easeInCubic,"easeInCubic");
		addMember(l,(int)LeanTweenType.easeOutCubic,"easeOutCubic");
		addMember(l,(int)LeanTweenType.easeInOutCubic,"easeInOutCubic");
		addMember(l,(int)LeanTweenType.easeInQuart,"easeInQuart");
		addMember(l,(int)LeanTweenType.easeOutQuart,"easeOutQuart");
		addMember(l,(int)LeanTweenType.easeInOutQuart,"easeInOutQuart");
		addMember(l,(int)LeanTweenType.easeInQuint,"easeInQuint");
		addMember(l,(int)LeanTweenType.easeOutQuint,"easeOutQuint");
		addMember(l,(int)LeanTweenType.easeInOutQuint,"easeInOutQuint");
		addMember(l,(int)LeanTweenType.easeInSine,"easeInSine");
		addMember(l,(int)LeanTweenType.easeOutSine,"easeOutSine");
		addMember(l,(int)LeanTweenType.easeInOutSine,"easeInOutSine");
		addMember(l,(int)LeanTweenType.easeInExpo,"easeInExpo");
		addMember(l,(int)LeanTweenType.easeOutExpo,"easeOutExpo");
		addMember(l,(int)LeanTweenType.easeInOutExpo,"easeInOutExpo");
		addMember(l,(int)LeanTweenType.easeInCirc,"easeInCirc");
		addMember(l,(int)LeanTweenType.easeOutCirc,"easeOutCirc");
		addMember(l,(int)LeanTweenType.easeInOutCirc,"easeInOutCirc");
		addMember(l,(int)LeanTweenType.easeInBounce,"easeInBounce");
		addMember(l,(int)LeanTweenType.easeOutBounce,"easeOutBounce");
		addMember(l,(int)LeanTweenType.easeInOutBounce,"easeInOutBounce");
		addMember(l,(int)LeanTweenType.easeInBack,"easeInBack");
		addMember(l,(int)LeanTweenType.easeOutBack,"easeOutBack");
		addMember(l,(int)LeanTweenType.easeInOutBack,"easeInOutBack");
		addMember(l,(int)LeanTweenType.easeInElastic,"easeInElastic");
		addMember(l,(int)LeanTweenType.easeOutElastic,"easeOutElastic");
		addMember(l,(int)LeanTweenType.easeInOutElastic,"easeInOutElastic");
		addMember(l,(int)LeanTweenType.easeSpring,"easeSpring");
		addMember(l,(int)LeanTweenType.easeShake,"easeShake");
		addMember(l,(int)LeanTweenType.punch,"punch");
		// once, clamp and pingPong are loop-mode members, but they share this table with the
		// easing members.
		addMember(l,(int)LeanTweenType.once,"once");
		addMember(l,(int)LeanTweenType.clamp,"clamp");
		addMember(l,(int)LeanTweenType.pingPong,"pingPong");
		addMember(l,(int)LeanTweenType.animationCurve,"animationCurve");
		// Pops one value, the enum table, which keeps the Lua stack balanced for whatever
		// registration runs next.
		LuaDLL.lua_pop(l, 1);
	}
}
