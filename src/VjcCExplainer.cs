/*
 * Runs a compiled program made of fixed 40-byte records as a coroutine and drives a robot through
 * vjcExplainHelper and SdkRobotManager. DoExplain reads the record at funPos and checks its 0x55
 * 0xAA header. It takes the opcode from bytes 8-9 and the next record number from bytes 34-35,
 * then the opcode's handler may overwrite funPos to jump. Variables live in mValue. A call pushes
 * its return offset onto the subFunNode list and copies the local slots into tempValue, and a
 * return copies them back and pops. Each DoExplain resets these shared fields, so two runs at once
 * would overwrite each other's state.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 解释器
/// </summary>
public class VjcCExplainer : PXSinletonMonoBehaviour<VjcCExplainer> {

    /// <summary>
    /// Top of the call stack, a singly linked list of FunNode; null means no call is active.
    /// </summary>
    public FunNode subFunNode;

    /// <summary>
    /// One past the highest variable slot written by a calculation. Together with globalCount it
    /// sets how many slots a call saves.
    /// </summary>
    public int tempCount = 0;

    /// <summary>
    /// Next free index in tempValue; each call advances it by the number of slots it saves, and
    /// each return rewinds it to that call's valStart.
    /// </summary>
    public int tempIndex = 0;

    /// <summary>
    /// Return address taken by the last pop. The return instruction reads it right after
    /// delFunNode.
    /// </summary>
    protected float delFunNodePos = -1;

    /// <summary>
    /// Program variables, addressed by slot number; indexes of 200 or more cause a write to end the
    /// run.
    /// </summary>
    public float[] mValue = new float[200]; //全局参数数据存储
    /// <summary>
    /// Save area for local slots across nested calls, filled like a stack from index 0.
    /// </summary>
    public float[] tempValue = new float[4000];

    /// <summary>
    /// First local slot; it stays -1 until the first branch instruction, and until then calls save
    /// nothing.
    /// </summary>
    public int globalCount = -1;

    /// <summary>
    /// Interprets filebuf from byte offset start; the coroutine ends when a read fails, a header is
    /// wrong, an index is out of range, or the jump target equals filebuf.Length exactly.
    /// </summary>
    public IEnumerator DoExplain(int start, byte[] filebuf){
        int len = filebuf.Length;
        int funPos = 0;
        // Holds one 40-byte record at a time and is reused for each instruction.
        byte[] runBuffer = new byte[40];
        int index = 0;
        int reValue = 0;
        float param1 = 0, param2 = 0, param3 = 0, param4 = 0, param5 = 0;
        bool doexplain = true;
        funPos = start;
        globalCount = -1;
        tempCount = 0;
        tempIndex = 0;
        subFunNode = null;
     
        while (true) {
            if(doexplain == false)
            {
                yield break;
            }

            // Fails when a whole record does not fit before the end of filebuf, so a jump past the
            // end stops the run here.
            bool bRead = vjcExplainHelper.readFromFlash(filebuf, funPos, runBuffer, 40);
            if (bRead == false)
            {
                yield break;
            }

            // Every record must start with these two bytes; anything else ends the run.
            if ((runBuffer[0] != 0x55) || (runBuffer[1] != 0xaa))                                                                     //0x55 0xAA c文件验证
            {
                yield break;
            }
            index = vjcExplainHelper.getU16(runBuffer,8);  //取ID
            // Record numbers are converted to byte offsets by (n + 1) * 40, so record 2 sits at
            // offset 120; handlers that jump replace this value.
            funPos = (vjcExplainHelper.getU16(runBuffer, 34) + 1) * 40;//取跳向下一条语句偏移量

            switch (index)
            {
                case 0x00://开始   
                    break;
              
                case 0x03://等待
                    // The wait time may be a literal or a variable, in seconds.
                    param1 = vjcExplainHelper.getParam(runBuffer, mValue, 10);
                    yield return new WaitForSeconds(param1);
                    break;
                case 0x08://读取自由值
                    param1 = vjcExplainHelper.getParam(runBuffer, mValue, 10);
                    reValue = vjcExplainHelper.getU16(runBuffer, 30);
                    if (reValue >= mValue.Length)
                    {
                        yield break;
                    }
                    // Clearing the shared reply buffer means a stale reply cannot pass the header
                    // check in Read.
                    for (int i = 0; i < SdkRobotManager.Instance.readbuffer1.Length; i++)
                    {
                        SdkRobotManager.Instance.readbuffer1[i] = 0;
                    }
                    // Sends ten read requests 0.1 s apart, about one second in all, so a reply can
                    // arrive before the buffer is parsed.
                    for (int i = 0; i < 10; i++)
                    {
                        vjcExplainHelper.AI((int)param1 - 1);
                        yield return new WaitForSeconds(0.1f);
                    }
                    
                    // The program counts ports from 1 and Read counts from 0, so port 3 reads slot
                    // 2 of the reply.
                    int nTemp = vjcExplainHelper.Read(SdkRobotManager.Instance.readbuffer1, (int)param1 - 1);
                    if (nTemp < 20000)
                    {
                        mValue[reValue] = nTemp;
                    }
                  
                    break;
                case 0x15://计算
                    param1 = vjcExplainHelper.getParam(runBuffer, mValue, 10);
                    param2 = vjcExplainHelper.getParam(runBuffer, mValue, 15);
                    param3 = vjcExplainHelper.getParam(runBuffer, mValue, 20);
                    reValue = vjcExplainHelper.getU16(runBuffer, 30);
                    if (reValue >= mValue.Length)
                    {
                        yield break;
                    }

                    // tempCount becomes one past the highest slot written, for example 6 after a
                    // write to slot 5.
                    if (tempCount <= reValue)
                    {
                        tempCount = reValue + 1;                                       //blockly中设定变量的最大值中，0也占一个位置
                    }
                    mValue[reValue] = vjcExplainHelper.my_Calc(param1, param2, (int)param3);//计算函数，运算类型byte1由变量组成，（条件byte2）

                    break;
                case 0x16://判断


                    // Only the first branch sets globalCount, from bytes 4-5 minus 1. Later
                    // branches leave it as it is.
                    if (globalCount == -1)
                    {
                        globalCount = vjcExplainHelper.getU16(runBuffer, 4) - 1;    //全局变量的最后位置就是if语句的首位置，记下这个位置作为局部变量离开的位置，为以后调用全局变量作准备。
                        tempCount = globalCount;                                    //让localcount等于gloacount以使下次计算局部变量时刚好从gloable+1的位置开始算起
                    }

                    param1 = vjcExplainHelper.getParam(runBuffer, mValue, 10);//判断条件要么是变量方式的，要么是常量方式的参数.
                    param2 = vjcExplainHelper.getParam(runBuffer, mValue, 15);//yes
                    param3 = vjcExplainHelper.getParam(runBuffer, mValue, 20);//no

                    // Any condition above 0.5 counts as true; param2 and param3 are record
                    // numbers, not byte offsets.
                    funPos = param1 > 0.5 ? (int)param2 : (int)param3;          //计算出pos以跳向那个位置

                    funPos = (funPos + 1) * 40;
                    // This short wait makes the coroutine yield at each branch, so a loop made
                    // only of branches and calculations does not hold the frame forever.
                    yield return new WaitForSeconds(0.01f);
                    break;

                case 0x18://调用
                    param1 = vjcExplainHelper.getParam(runBuffer, mValue, 10);

                    // funPos already holds the next record's offset here, so that offset is pushed
                    // as the return address.
                    if (!addFunNode(funPos))                                       //保存当前结点到链表中
                    {
                        yield break;
                    }

                    subFunNode.valStart = tempIndex;                               //保存进入函数前临时变量的进入值
                    // The slots from globalCount up to tempCount are the ones saved here and
                    // restored on return. Before the first branch no slot is local, so none is.
                    subFunNode.valLength = globalCount < 0 ? 0 : tempCount - globalCount;                 //记录了该函数离开函数时的值个数

                    //这里是复制需要保存变量的值的赋值处理
                    for (int i = 0; i < subFunNode.valLength; i++)
                    {
                        // A saved copy that would run past either array ends the run; the node
                        // pushed above is left on the stack.
                        if ((tempIndex + i < 4000) && (globalCount + i < 200))
                        {
                            tempValue[tempIndex + i] = mValue[globalCount + i];    //保存调用函数前临时变量的值
                        }
                        else
                        {
                            yield break;
                        }
                    }

                    // Example: with tempIndex 0, globalCount 10 and tempCount 14, slots 10-13 go
                    // to tempValue 0-3, and tempIndex becomes 4.
                    tempIndex = tempIndex + subFunNode.valLength;                 //计算下次要保存的临时变量的初始值
                    // The entry point is a record number, converted to a byte offset in the same
                    // way as the next-record field.
                    funPos = ((int)param1 + 1) * 40;                              //跳入该局部函数入口处执行
                    break;

                case 0x19://从函数中跳出
                    if (subFunNode == null)
                    {
                        yield break;
                    }
                    // Rewinding first makes the restore read the block this call saved, and frees
                    // that block for the next call.
                    tempIndex = subFunNode.valStart;

                    //这里是复制需要恢复到上次状态的变量值的赋值处理。
                    for (int i = 0; i < subFunNode.valLength; i++)
                    {
                        if ((tempIndex + i < 4000) && (globalCount + i < 200))
                        {
                            mValue[globalCount + i] = tempValue[tempIndex + i];     //恢复调用函数前临时变量的值
                        }
                        else
                        {
                            yield break;
                        }
                    }


                    // Popping after the restore keeps the node whose valStart and valLength were
                    // just used; a return with no call pending ended the run above.
                    if (!delFunNode(param1))             //回到上次调用的函数处
                    {
                        yield break;
                    }

                    funPos = (int)delFunNodePos;          //调用函数处的地址

                    break;

                case 0x1C:                       //随机数算法
                    param1 = vjcExplainHelper.getParam(runBuffer, mValue, 10);
                    param2 = vjcExplainHelper.getParam(runBuffer, mValue, 15);
                    reValue = vjcExplainHelper.getU16(runBuffer, 30);
                    if (reValue >= mValue.Length)
                    {
                        yield break;
                    }
                    // getRandom gives a whole number from param1 up to, but not including, param2.
                    mValue[reValue] = vjcExplainHelper.getRandom((int)param1, (int)param2);
                    break;

                case 0x1F://开环运动
                    param1 = vjcExplainHelper.getMotoParam(runBuffer, mValue, 10);
                    param2 = vjcExplainHelper.getMotoParam(runBuffer, mValue, 12);
                    param3 = vjcExplainHelper.getParam(runBuffer, mValue, 15);
                    param4 = vjcExplainHelper.getParam(runBuffer, mValue, 20);
                    param5 = vjcExplainHelper.getParam(runBuffer, mValue, 25);
                    // Mode 1 sets an open-loop speed on port param4. Any other mode sends a
                    // closed-loop command with param2 as its type and param3 as its amount, and
                    // the final 1 is sent as the motor size flag.
                    if ((int)param1 == 1)
                    {
                        vjcExplainHelper.motorChoice((int)param4, (int)param5);
                    }
                    else
                    {
                        vjcExplainHelper.closeloop_control((int)param2, (int)param4, (int)param3, (int)param5,1);
                    }
                    break;
                case 0x20:
                    param1 = vjcExplainHelper.getMotoParam(runBuffer, mValue, 10);
                    param2 = vjcExplainHelper.getMotoParam(runBuffer, mValue, 12);
                    param3 = vjcExplainHelper.getParam(runBuffer, mValue, 15);
                    param4 = vjcExplainHelper.getParam(runBuffer, mValue, 20);
                    param5 = vjcExplainHelper.getParam(runBuffer, mValue, 25);
                    if ((int)param1 == 1)
                    {
                        vjcExplainHelper.motorChoice((int)param4, (int)param5);
                    }
                    else
                    {
                        // Same as 0x1F except that the motor size flag sent is 0.
                        vjcExplainHelper.closeloop_control((int)param2, (int)param4, (int)param3, (int)param5,0);
                    }
                    break;

                default:
                    //转入下一条语句
                    break;
            }
            // Only an exact match ends the loop here; offsets beyond the end are caught by the
            // failed read.
            if (len == funPos)
            {

                doexplain = false;
            }
        }
    }

    /// <summary>
    /// Pushes a return offset onto the head of the list; it always returns true.
    /// </summary>
    public bool addFunNode(int pos) {
        FunNode tempNode = new FunNode();
        tempNode.pos = pos;
        tempNode.next = subFunNode;
        subFunNode = tempNode;
        return true;
    }

    /// <summary>
    /// Pops the top node into delFunNodePos and returns false on an empty stack. The pos
    /// argument is not passed back to the caller.
    /// </summary>
    public bool delFunNode(float pos)
    {
        if (subFunNode == null)
        {
            return false;
        }
        FunNode tempNode = subFunNode;
        subFunNode = tempNode.next;//取到上次的跳向过来的地址
        delFunNodePos = tempNode.pos;
        return true;
    }
}
