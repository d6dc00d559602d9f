/*
 * Holds static integer constants that SLua's CustomLuaClass attribute exposes to Lua: a UDP
 * control port, app type codes 0 to 9, and robot type codes.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class GlobalConfig {
    public static int UDP_CONTROL_PORT = 9999;
    public static int APP_TYPE_0 = 0;
    public static int APP_TYPE_1 = 1;
    public static int APP_TYPE_2 = 2;
    public static int APP_TYPE_3 = 3;
    public static int APP_TYPE_4 = 4;
    public static int APP_TYPE_5 = 5;
    public static int APP_TYPE_6 = 6;
    public static int APP_TYPE_7 = 7;
    public static int APP_TYPE_8 = 8;
    public static int APP_TYPE_9 = 9;

    public static int ROBOT_TYPE_COM = 0;
    public static int ROBOT_TYPE_C = 1;
    /// <summary>
    /// The robot codes are not a dense range: C0 is 8 while the others run 0 to 6.
    /// </summary>
    public static int ROBOT_TYPE_C0 = 8;
    public static int ROBOT_TYPE_M = 2;
    public static int ROBOT_TYPE_H = 3;
    public static int ROBOT_TYPE_F = 4;
    public static int ROBOT_TYPE_S = 5;
    public static int ROBOT_TYPE_AF = 6;
}
