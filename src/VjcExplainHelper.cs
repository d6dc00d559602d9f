/*
 * Helpers for the interpreter: they decode record fields, evaluate operators and build robot
 * command packets that are sent through SdkRobotManager with command group 0xa4. Parameters are
 * either literals or variable slots, chosen by a type byte. Motor speeds from -100 to 100 are
 * shifted by 100 so that they fit in one byte, and the last speed of each port is kept in static
 * fields. Every motor packet therefore carries the remembered speeds of the other ports as well.
 * Sensor values come back in a shared reply buffer that Read parses.
 */
using UnityEngine;
using System;

public static class vjcExplainHelper
{
    /// <summary>
    /// Remembered open-loop speeds per port, already offset by 100; 100 means stopped.
    /// </summary>
    static int openloopdc0 = 100;
    static int openloopdc1 = 100;
    static int openloopdc2 = 100;
    static int openloopdc3 = 100;
    /// <summary>
    /// Remembered closed-loop speeds for ports 0 and 1, offset the same way.
    /// </summary>
    static int closeloopdc0 = 100;
    static int closeloopdc1 = 100;
    static int closeloopdc2 = 100;
    static int closeloopdc3 = 100;

    /// <summary>
    /// Returns false without copying when the source has fewer than startIndex + len bytes or the
    /// destination is shorter than len.
    /// </summary>
    public static bool readFromFlash(byte[] sourceArray, int startIndex, byte[] destinationArray, int len)
    {
        if (sourceArray.Length < startIndex + len)
        {
            return false;
        }
        if (destinationArray.Length < len)
        {
            return false;
        }
        Array.Copy(sourceArray, startIndex, destinationArray, 0, len);
        return true;
    }

    /// <summary>
    /// Little-endian: the bytes 0x34 0x12 give 0x1234.
    /// </summary>
    public static int getU16(byte[] b, int index)
    {
        return (b[index] & 0xff) | ((b[index + 1] & 0xff) << 8);
    }


    /// <summary>
    /// 获取全局参数的参数值
    /// </summary>
    /// <param name="buffer">参数列表</param>
    /// <param name="val">全局数据存储</param>
    /// <param name="index">解析到的下标</param>
    public static float getParam(byte[] buffer, float[] val, int index)
    {
        float getVal;
        // A parameter is 5 bytes: a type byte and then a float in the platform's byte order.
        int type = buffer[index];
        float num = BitConverter.ToSingle(buffer, index + 1);
        if(type == 1)
        {
            // For type 1, the float is a slot number, truncated toward zero; a slot out of range
            // reads as 0.
            int slot = (int)num;
            getVal = (slot >= 0 && slot < val.Length) ? val[slot] : 0;
        }
        else
        {
            getVal = num;
        }
        return getVal;
    }

    public static int getMotoParam(byte[] buffer, float[] val, int index)
    {
        int getVal;
        // Motor parameters use a type byte followed by a signed 16-bit value instead of a float.
        int type = buffer[index];
        int num = BitConverter.ToInt16(buffer, index + 1);
        if (type == 1)
        {
            getVal = (num >= 0 && num < val.Length) ? (int)val[num] : 0;
        }
        else
        {
            getVal = num;
        }
        return getVal;
    }

    public static void motorChoice(int port,int speed)
    {
        // Clamps speed to -100..100 so that the offset value stays in 0..200.
        if(speed > 100)
        {
            speed = 100;
        }
        else if(speed < -100)
        {
            speed = -100;
        }

        // Example: -30 becomes 70, and 0 becomes 100.
        speed = speed + 100;
        byte[] data = new byte[5];
        // The first byte is a bit mask naming the changed port, from 0x08 for port 0 down to 0x01
        // for port 3; any other port leaves it 0 and changes no stored speed.
        if (port == 0)
        {
            data[0] = 0x08; openloopdc0 = speed;
        }
        else if (port == 1)
        {
            data[0] = 0x04; openloopdc1 = speed;
        }
        else if (port == 2)
        {
            data[0] = 0x02; openloopdc2 = speed;
        }
        else if (port == 3)
        {
            data[0] = 0x01; openloopdc3 = speed;
        }
        // All four stored speeds are sent every time, so the other ports keep their last setting.
        data[1] = (byte)openloopdc0;
        data[2] = (byte)openloopdc1;
        data[3] = (byte)openloopdc2;
        data[4] = (byte)openloopdc3;
        SdkRobotManager.Instance.SendPackage(0xa4, 0x13, data);
    }

    public static int getRandom(int a, int b)
    {
        // UnityEngine.Random.Range with int arguments excludes its upper bound, so (2, 5) yields
        // 2, 3 or 4.
        return a + UnityEngine.Random.Range(0,b-a);
    }

    /// <summary>
    /// Resets every port to the stopped value and sends the four speeds with sub-command 0x02.
    /// </summary>
    public static void stop_openloop()//改变所有端口的速度为100
    {
        openloopdc0 = 100;
        openloopdc1 = 100;
        openloopdc2 = 100;
        openloopdc3 = 100;
        byte[] data = new byte[4];
        data[0] = (byte)openloopdc0;
        data[1] = (byte)openloopdc1;
        data[2] = (byte)openloopdc2;
        data[3] = (byte)openloopdc3;
        SdkRobotManager.Instance.SendPackage(0xa4, 0x02, data);
    }

    public static void closeloop_control(int type, int port, int amount, int speed,int bigorsmalltype)
    {
        // Type 3 is time control and uses its own packet.
        if (type == 3) //bigorsmalltype 为1，大电机，默认大电机模式
        {
            closeloop_time(amount, speed, port, bigorsmalltype);
        }
        else
        {
            byte[] data = new byte[11];
            speed = speed + 100;

            // Types 1 and 2 are swapped before sending; other types pass through unchanged.
            if (type == 1)
            {
                type = 2;
            }
            else if (type == 2)
            {
                type = 1;
            }
            // Only ports 0 and 1 are recognised; any other port leaves byte 0 at 0 and still sends
            // both stored speeds.
            if (port == 0)
            {
                data[0] = 0x02;
                closeloopdc0 = speed;
            }
            else if (port == 1)
            {
                data[0] = 0x03;
                closeloopdc1 = speed;
            }
            // Bytes 1-5 describe port 0 and bytes 6-10 describe port 1, each as the size flag,
            // type, speed and amount.
            data[1] = (byte)bigorsmalltype;
            data[2] = (byte)type;
            data[3] = (byte)closeloopdc0;
            // amount is sent high byte first, so 500 gives 0x01 0xF4.
            data[4] = (byte)(amount >> 8 & 0xFF);
            data[5] = (byte)(amount & 0xFF);
            data[6] = (byte)bigorsmalltype;
            data[7] = (byte)type;
            data[8] = (byte)closeloopdc1;
            data[9] = (byte)(amount >> 8 & 0xFF);
            data[10] = (byte)(amount & 0xFF);
            SdkRobotManager.Instance.SendPackage(0xa4, 0x03, data);
        }
    }

    /// <summary>
    /// 时间控制
    /// </summary>
    private static void closeloop_time(int time, int speed, int port, int bigorsmalltype)
    {
        // Speed is offset here without the clamp that motorChoice applies.
        speed = speed + 100;
        byte[] data = new byte[11];
        if (port == 0)
        {
            data[0] = 0x02;
            closeloopdc0 = speed;
        }
        else if (port == 1)
        {
            data[0] = 0x03;
            closeloopdc1 = speed;
        }
        data[1] = (byte)bigorsmalltype;
        // Uses the same layout as closeloop_control, with type and amount all zero.
        data[2] = 0;
        data[3] = (byte)closeloopdc0;
        data[4] = 0;
        data[5] = 0;
        data[6] = (byte)bigorsmalltype;
        data[7] = 0;
        data[8] = (byte)closeloopdc1;
        data[9] = 0;
        data[10] = 0;
     
       SdkRobotManager.Instance.SendPackage(0xa4, 0x03, data);

     }

    //计算结果整理
    public static float my_Calc(float a, float b, int ch)
    {
        float c = 0.0f;
        // ch is a character code from the record; the comparison and logical cases return 1 or 0.
        switch (ch)
        {
            case '!':
                // Logical not of a; b is ignored.
                c = a == 0 ? 1 : 0;
                break;

            case '*':
                c = a * b;
                break;

            case '+':
                c = a + b;
                break;

            case '-':
                c = a - b;
                break;

            case '/':
                c = a / b;
                break;

            case '&':
                // Bitwise operators work on a and b truncated to int.
                c = (int)a & (int)b;
                break;

            case '%':
                c = a % b;
                break;

            case '<':
                return a < b ? 1 : 0;

            // Plain assignment: the result is b, and a is ignored.
            case '=':
                c = b;
                break;

            case '>':
                return a > b ? 1 : 0;

            case 'L':
                return a != 0 && b != 0 ? 1 : 0;

            case '^':
                return a != b ? 1 : 0;

            case 'y':
                return a <= b ? 1 : 0;

            case 'z':
                return a == b ? 1 : 0;

            case '{':
                return a >= b ? 1 : 0;

            case '|':
                c = (int)a | (int)b;
                break;

            case '\u00F8':
                return a != 0 || b != 0 ? 1 : 0;

            // An unknown operator code gives 0.
            default:
                //执行下一条指令
                break;
        }

        return c;
    }


    /// <summary>
    /// Keeps only the low 8 bits of the character.
    /// </summary>
    public static byte M_GetByte(char c)
    {
        return (byte)(c & 0x00FF);
    }

    /// <summary>
    /// Sends a read request with an empty payload; the port is only range-checked, is not sent, and
    /// the result is always 0.
    /// </summary>
    public static int AI(int port)
    {
        if (port < 0 || port > 11)
        {
            return 0;
        }
        byte[] data = new byte[0];
        SdkRobotManager.Instance.SendPackage(0xa4, 0x06, data);

        return 0;

    }   
    /// <summary>
    /// AI和Port口   Android上的处理
    /// </summary>
    /// <param name="port"></param>
    /// <returns></returns>
    public static int Read(byte[] readbuffer1, int port)
    {

        // A valid reply starts with the five header bytes CGETA.
        if ((readbuffer1[0] == M_GetByte('C')) &&
           (readbuffer1[1] == M_GetByte('G')) &&
           (readbuffer1[2] == M_GetByte('E')) &&
           (readbuffer1[3] == M_GetByte('T')) &&
           (readbuffer1[4] == M_GetByte('A')))
        {
            //端口口0-7
            if (port >= 0 && port <= 7)
            {
                // Each port takes two bytes after the header, high byte first: port 2 reads bytes
                // 9 and 10. The buffer must hold at least 29 bytes for port 11.
                int multiple = port * 2;
                //AI0_H   5
                //AI0_L   6
                //AI1_H   7
                //AI1_L   8
                //AI2_H   9
                //AI2_L  10
                //AI3_H  11
                //AI3_L  12
                return (readbuffer1[5 + multiple] & 0xFF) << 8 |
                        (readbuffer1[6 + multiple] & 0xFF);


            }
            //AI口  
            if (port >= 8 && port <= 11)
            {
                // Same layout as ports 0-7; port 8 reads bytes 21 and 22.
                int multiple = port * 2;

                return (readbuffer1[5 + multiple] & 0xFF) << 8 |
                       (readbuffer1[6 + multiple] & 0xFF);


            }
            // Ports outside 0-11 and replies without the header both read as 0.
            return 0;
        }

        return 0;


    }


  



}
