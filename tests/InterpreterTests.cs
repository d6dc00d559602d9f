/*
 * Tests assemble programs of 40-byte instructions with small builders, run them on the
 * VjcCExplainer singleton's coroutine, and advance simulated frames until the effects appear. Run
 * returns the mValue array, and later asserts read the variable slots from it after frames pass.
 * Robot traffic is checked through the AndroidCalls log. A sensor instruction keeps the run
 * waiting until a reply made by Reply is fed through OnUdpMsg, so a test must see the request
 * packet before answering. The last tests call my_Calc, motorChoice and Read directly with inputs
 * traced by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// VjcCExplainer.DoExplain runs programs of 40-byte instructions; vjcExplainHelper decodes them
/// and builds the robot's packets.
/// </summary>
public class InterpreterTests : TestEnv
{
    /// <summary>
    /// The packet the sensor instruction sends while it waits for a reply; tests poll AndroidCalls
    /// for it before sending the reply.
    /// </summary>
    const string AiRequest = "Send(1, 164, 6, )";

    /// <summary>
    /// One instruction. next is the index of the following instruction in the program (the format
    /// stores index - 1, read back as offset (n+1)*40); p are float parameters at 10, 15, 20 and 25.
    /// </summary>
    static byte[] Ins(int id, int next, int result, params float[] p)
    {
        // The two header bytes sit at 0 and 1, the id at 8, the result slot at 30 and next - 1 at
        // 34. Each float parameter is written at 11 + 5i, so the flag bytes at 10, 15, 20 and 25
        // stay free for Var. Example: Ins(0x15, 3, 0, 6, 7, '*') stores 6f at 11, 7f at 16 and 42f
        // (the char code of '*') at 21.
        byte[] b = new byte[40];
        b[0] = 0x55;
        b[1] = 0xAA;
        BitConverter.GetBytes((ushort)id).CopyTo(b, 8);
        BitConverter.GetBytes((ushort)result).CopyTo(b, 30);
        // With next 0, as in the return instructions, next - 1 is -1, which the unchecked ushort
        // cast stores as 65535.
        BitConverter.GetBytes((ushort)(next - 1)).CopyTo(b, 34);
        for (int i = 0; i < p.Length; i++)
        {
            BitConverter.GetBytes(p[i]).CopyTo(b, 11 + 5 * i);
        }
        return b;
    }

    /// <summary>
    /// Marks the parameter at that byte as a variable slot.
    /// </summary>
    static byte[] Var(byte[] b, int at)
    {
        // at must be one of the flag bytes 10, 15, 20 or 25 so that it precedes a float. For
        // example, Var(..., 10) makes the first parameter name a slot, so the value 0 there means
        // v0 and not the constant 0.
        b[at] = 1;
        return b;
    }

    /// <summary>
    /// A motor instruction: mode and kind are Int16 constants at 10 and 12.
    /// </summary>
    static byte[] Motor(int id, int next, short mode, short kind, float amount, float port, float speed)
    {
        // Parameter 0 is passed as 0 because its bytes are overwritten. amount, port and speed
        // keep their float positions at 16, 21 and 26.
        byte[] b = Ins(id, next, 0, 0, amount, port, speed);
        BitConverter.GetBytes(mode).CopyTo(b, 11);
        // This zero overwrites the high byte of mode, which was just copied to 11 and 12, so only
        // mode's low byte survives. kind then fills 13 and 14.
        b[12] = 0;
        BitConverter.GetBytes(kind).CopyTo(b, 13);
        return b;
    }

    /// <summary>
    /// Instruction n starts at byte 40n, which is the layout that the next offsets point into.
    /// </summary>
    static byte[] Program(params byte[][] instructions)
    {
        return instructions.SelectMany(i => i).ToArray();
    }

    static float[] Run(byte[] program)
    {
        // The coroutine starts at offset 0 and Run returns at once. Callers advance frames before
        // reading the returned array.
        VjcCExplainer e = VjcCExplainer.Instance;
        e.StartCoroutine(e.DoExplain(0, program));
        return e.mValue;
    }

    /// <summary>
    /// A sensor reply: "CGETA", then port p as the big-endian pair p, 0x10 + p.
    /// </summary>
    static byte[] Reply()
    {
        // 5 header bytes plus 12 ports of 2 bytes gives 29. Port 1, for example, holds 0x01, 0x11,
        // which Read turns into 0x0111.
        byte[] r = new byte[29];
        "CGETA".Select(c => (byte)c).ToArray().CopyTo(r, 0);
        for (int p = 0; p < 12; p++)
        {
            r[5 + 2 * p] = (byte)p;
            r[6 + 2 * p] = (byte)(0x10 + p);
        }
        return r;
    }

    static List<string> Sends()
    {
        // Only Send calls are kept, so other logged platform calls do not count.
        return AndroidCalls.Where(c => c.StartsWith("Send(")).ToList();
    }

    static bool Threw(List<string> log)
    {
        // A run that hits an exception writes a line starting with "Exception" to log, and these
        // tests assert that none appeared.
        return log.Any(l => l.StartsWith("Exception"));
    }

    [Fact]
    public void RunsEachKindOfInstructionAndSendsItsPackets()
    {
        SdkRobotManager.Instance.Init();
        // These calls happen before AndroidCalls.Clear, so their own packets are not among those
        // asserted below.
        vjcExplainHelper.stop_openloop();
        vjcExplainHelper.closeloop_control(3, 0, 0, 0, 1);
        vjcExplainHelper.closeloop_control(3, 1, 0, 0, 1);
        AndroidCalls.Clear();
        // The flag at 10 makes the compared value v0 rather than the constant 0.
        byte[] branch = Var(Ins(0x16, 4, 0, 0, 3, 10), 10);                  // v0 > 0.5: index 4, else 11
        // Byte 4 holds the first local slot plus one: 2 here means locals start at slot 1, and
        // later tests use 5 for slot 4 and 151 for slot 150.
        branch[4] = 2;                                                      // locals from slot 1
        // Trace: v0 = 42, and 42 > 0.5 sends the run to index 4, where local v1 = 2. The call at 5
        // runs 12 to 14, making v0 = 43 and v1 = 5, and the return goes back to 6. Then random,
        // sensor and three motor instructions follow. The last motor instruction's next is 15,
        // past the 15 instructions, which ends the run, so index 11 is never reached.
        float[] v = Run(Program(
            Ins(0x00, 1, 0),                                                // 0 start
            Ins(0x03, 2, 0, 0.1f),                                          // 1 wait 0.1 s
            Ins(0x15, 3, 0, 6, 7, '*'),                                     // 2 v0 = 6 * 7
            branch,                                                         // 3
            Var(Ins(0x15, 5, 1, 0, 40, '-'), 10),                           // 4 v1 = v0 - 40 (local)
            Ins(0x18, 6, 0, 11),                                            // 5 call index 12
            Ins(0x1C, 7, 2, 10, 13),                                        // 6 v2 = random 10..12
            Ins(0x08, 8, 3, 2),                                             // 7 v3 = sensor port 2
            Var(Motor(0x1F, 9, 1, 0, 0, 2, 0), 25),                         // 8 open loop port 2, speed v0
            Motor(0x1F, 10, 2, 2, 300, 1, -20),                             // 9 closed loop port 1
            Motor(0x20, 15, 2, 1, 500, 0, 30),                              // 10 closed loop port 0, end
            Ins(0x15, 15, 4, 99, 0, '+'),                                   // 11 v4 = 99 (not taken)
            Var(Ins(0x15, 13, 0, 0, 1, '+'), 10),                           // 12 v0 = v0 + 1 (global)
            Ins(0x15, 14, 1, 5, 1, '*'),                                    // 13 v1 = 5
            Ins(0x19, 0, 0)));                                              // 14 return

        // The sensor instruction holds the run until a reply arrives, so the reply is only sent
        // once the request has been logged.
        RunUntil(() => AndroidCalls.Contains(AiRequest));
        SdkRobotManager.Instance.OnUdpMsg(Convert.ToBase64String(Reply()));
        // 13 calls means the 10 requests sent while waiting plus the three motor packets.
        RunUntil(() => AndroidCalls.Count == 13);
        Frames.Update(10);

        // 42 + 1 from the called subroutine.
        Assert.Equal(43, v[0]);
        // The subroutine set v1 to 5, but slot 1 is a local, so the return restored the 2 saved at
        // the call.
        Assert.Equal(2, v[1]);
        Assert.InRange(v[2], 10, 12);
        Assert.Equal(MathF.Floor(v[2]), v[2]);
        // The instruction's port parameter 2 yields the pair Reply stores for p = 1.
        Assert.Equal(0x0111, v[3]);
        // Index 11 was skipped, so v4 stays 0.
        Assert.Equal(0, v[4]);
        List<string> expected = Enumerable.Repeat(AiRequest, 10).ToList();
        expected.Add("Send(1, 164, 19, 02 64 64 8F 64)");
        expected.Add("Send(1, 164, 3, 03 01 01 64 01 2C 01 01 50 01 2C)");
        expected.Add("Send(1, 164, 3, 02 00 02 82 01 F4 00 02 50 01 F4)");
        Assert.Equal(expected, AndroidCalls);
        Assert.False(Threw(log));
    }

    [Fact]
    public void MyCalcAppliesEachOperator()
    {
        // Operators are passed as their char codes stored in floats. The rows trace, for example,
        // & and | truncating 6.9 and 3.5 to 6 and 3 (6 & 3 = 2, 6 | 3 = 7), = returning its second
        // operand, L giving 1 only when both operands are nonzero, and an unlisted operator such
        // as ? giving 0.
        float[,] cases =
        {
            { 7, 2, '+', 9 }, { 7, 2, '-', 5 }, { 7, 2, '*', 14 }, { 7, 2, '/', 3.5f }, { 7, 2, '%', 1 },
            { 6.9f, 3.5f, '&', 2 }, { 6.9f, 3.5f, '|', 7 }, { 7, 2, '=', 2 }, { 0, 2, '!', 1 }, { 7, 2, '!', 0 },
            { 1, 2, '<', 1 }, { 2, 2, '<', 0 }, { 3, 2, '>', 1 }, { 2, 2, '>', 0 },
            { 2, 2, 'y', 1 }, { 3, 2, 'y', 0 }, { 2, 2, '{', 1 }, { 1, 2, '{', 0 },
            { 2, 2, 'z', 1 }, { 3, 2, 'z', 0 }, { 2, 2, '^', 0 }, { 3, 2, '^', 1 },
            { 7, 2, 'L', 1 }, { 7, 0, 'L', 0 }, { 0, 2, 'L', 0 }, { 0, 2, '\u00F8', 1 }, { 0, 0, '\u00F8', 0 },
            { 7, 2, '?', 0 },
        };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            // The check uses exact float equality, so results such as 3.5 must come out exact; the
            // message names the failing operator and its operands.
            Assert.True(cases[i, 3] == vjcExplainHelper.my_Calc(cases[i, 0], cases[i, 1], (int)cases[i, 2]),
                "operator " + (char)(int)cases[i, 2] + " on " + cases[i, 0] + ", " + cases[i, 1]);
        }
    }

    [Fact]
    public void AnOutOfRangeResultSlotEndsTheRun()
    {
        SdkRobotManager.Instance.Init();
        AndroidCalls.Clear();
        // Slot 200 is out of range for each of the arithmetic, random and sensor ids. The second
        // instruction never runs, so v0 stays 0, and the sensor id sends no request.
        foreach (int id in new[] { 0x15, 0x1C, 0x08 })
        {
            float[] v = Run(Program(Ins(id, 1, 200, 1, 2, '+'), Ins(0x15, 2, 0, 1, 1, '+')));
            Frames.Update(100);
            Assert.Equal(0, v[0]);
        }
        Assert.Empty(Sends());
        Assert.False(Threw(log));
    }

    [Fact]
    public void AReturnWithAnEmptyCallStackEndsTheRun()
    {
        // The return comes first, with nothing on the call stack, and the run must stop without
        // logging an exception, so v0 is never written.
        float[] v = Run(Program(Ins(0x19, 1, 0), Ins(0x15, 2, 0, 1, 1, '+')));
        Frames.Update(10);
        Assert.Equal(0, v[0]);
        Assert.False(Threw(log), string.Join("\n", log));
    }

    [Fact]
    public void ASecondProgramStartsFromAFreshCallState()
    {
        // Locals start at slot 1 with no call active, and v4 = 1 + 1 lands in the local range.
        byte[] first = Ins(0x16, 1, 0, 1, 0, 0);                             // locals from slot 1
        first[4] = 2;
        float[] v = Run(Program(first, Ins(0x15, 2, 4, 1, 1, '+')));         // v4 = 2 (local)
        Frames.Update(10);
        Assert.Equal(2, v[4]);
        // The second program sets locals from slot 4, so slot 3 is global in it. The asserted 2
        // comes from the subroutine at index 4, reached through the call at 2. Index 3 ends the
        // run by jumping to 6, past the six instructions.
        byte[] second = Ins(0x16, 2, 0, 1, 1, 1);                            // locals from slot 4
        second[4] = 5;
        v = Run(Program(
            Ins(0x00, 1, 0),                                                // 0 start
            second,                                                         // 1
            Ins(0x18, 3, 0, 3),                                             // 2 call index 4
            Ins(0x00, 6, 0),                                                // 3 end
            Ins(0x15, 5, 3, 1, 2, '*'),                                     // 4 v3 = 2 (global)
            Ins(0x19, 0, 0)));                                              // 5 return
        Frames.Update(10);
        Assert.Equal(2, v[3]);
    }

    [Fact]
    public void ACallSavesAndRestoresOnlyTheCountedLocals()
    {
        // The call happens before any branch has set a local range; the subroutine's return must
        // still come back to index 1 without an exception.
        float[] v = Run(Program(
            Ins(0x18, 1, 0, 1),                                             // 0 call index 2, before any branch
            Ins(0x15, 3, 1, 1, 1, '+'),                                     // 1 v1 = 2, end
            Ins(0x19, 0, 0)));                                              // 2 return
        Frames.Update(10);
        Assert.Equal(2, v[1]);
        Assert.False(Threw(log), string.Join("\n", log));
        // Locals from 150 through v162 make 13 slots. The callee sets v162 to 9, but the return
        // restores the 1 saved at the call, while the global v0 = 5 stays.
        byte[] branch = Ins(0x16, 1, 0, 1, 0, 0);                            // locals from slot 150
        branch[4] = 151;
        v = Run(Program(
            branch,                                                         // 0
            Ins(0x15, 2, 162, 1, 0, '+'),                                   // 1 v162 = 1: 13 locals
            Ins(0x18, 3, 0, 3),                                             // 2 call index 4
            Ins(0x00, 7, 0),                                                // 3 end
            Ins(0x15, 5, 0, 5, 0, '+'),                                     // 4 v0 = 5 (global)
            Ins(0x15, 6, 162, 9, 0, '+'),                                   // 5 v162 = 9 (local)
            Ins(0x19, 0, 0)));                                              // 6 return
        Frames.Update(10);
        Assert.Equal(5, v[0]);
        Assert.Equal(1, v[162]);
    }

    [Fact]
    public void TheWaitInstructionHoldsTheRunForItsTime()
    {
        // After 20 frames the wait still holds v0 at 0; 10 more frames let the next instruction
        // write 1 + 1.
        float[] v = Run(Program(Ins(0x03, 1, 0, 0.5f), Ins(0x15, 2, 0, 1, 1, '+')));
        Frames.Update(20);
        Assert.Equal(0, v[0]);
        Frames.Update(10);
        Assert.Equal(2, v[0]);
    }

    [Fact]
    public void MotorChoiceClampsSpeedsAndKeepsTheOtherPorts()
    {
        SdkRobotManager.Instance.Init();
        vjcExplainHelper.stop_openloop();
        AndroidCalls.Clear();
        // Each call sends one packet. The later packets repeat bytes set by earlier calls, which
        // is how the test shows that the other ports are kept while 150 and -101 are clamped.
        vjcExplainHelper.motorChoice(0, 150);
        vjcExplainHelper.motorChoice(1, -101);
        vjcExplainHelper.motorChoice(3, -30);
        vjcExplainHelper.motorChoice(7, 50);
        Assert.Equal(new[]
        {
            "Send(1, 164, 19, 08 C8 64 64 64)",
            "Send(1, 164, 19, 04 C8 00 64 64)",
            "Send(1, 164, 19, 01 C8 00 64 46)",
            "Send(1, 164, 19, 00 C8 00 64 46)",
        }, AndroidCalls);
    }

    [Fact]
    public void ReadTakesEachPortsPairAfterTheHeader()
    {
        byte[] reply = Reply();
        for (int port = 0; port < 12; port++)
        {
            // Each port reads big-endian, for example port 3 gives 3 * 256 + 0x13 = 787.
            Assert.Equal(port * 256 + 0x10 + port, vjcExplainHelper.Read(reply, port));
        }
        // Changing the last header character from 'A' to 'B' makes Read return 0 for any port, so
        // Read checks the header before reading.
        reply[4] = (byte)'B';
        Assert.Equal(0, vjcExplainHelper.Read(reply, 1));
    }
}
