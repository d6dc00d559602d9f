// Stand-in for the Java class com.example.demotest.RobotManager, the phone's link to the robot on
// Android, reached through AndroidJavaClass. Each call is recorded with its arguments in `calls`;
// what the phone or the robot would answer is set by a run.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace com.example.demotest
{
    public static class RobotManager
    {
        public static readonly List<string> calls = new List<string>();

        public static string stm32Version = "";
        public static string localLanguage = "en-US";
        public static string version = "1.0.0";
        public static bool canReturnAnswer;

        static void Record(string name, params object[] args)
        {
            string[] parts = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                byte[] bytes = args[i] as byte[];
                parts[i] = bytes != null ? BitConverter.ToString(bytes).Replace("-", " ") : Convert.ToString(args[i]);
            }
            calls.Add(name + "(" + string.Join(", ", parts) + ")");
        }

        public static void Init(AndroidJavaObject activity)
        {
            Record("Init", activity);
        }

        public static void Scan(int robotType, int appType, string version)
        {
            Record("Scan", robotType, appType, version);
        }

        public static void Scan(int robotType)
        {
            Record("Scan", robotType);
        }

        public static void Send(int robotType, byte cmd1, byte cmd2, byte[] bs)
        {
            Record("Send", robotType, cmd1, cmd2, bs);
        }

        public static void Send()
        {
            Record("Send");
        }

        public static void SendBytes(byte[] bs)
        {
            Record("SendBytes", bs);
        }

        public static void StartSendFile(byte cmd1, byte cmd2, string targetFileName, string fileName)
        {
            Record("StartSendFile", cmd1, cmd2, targetFileName, fileName);
        }

        public static void ShowUpgradeDialog(string versionUpdate)
        {
            Record("ShowUpgradeDialog", versionUpdate);
        }

        public static string getStm32Version()
        {
            Record("getStm32Version");
            return stm32Version;
        }

        public static string getLocalLanguage()
        {
            Record("getLocalLanguage");
            return localLanguage;
        }

        public static void Return()
        {
            Record("Return");
        }

        public static bool canReturn()
        {
            Record("canReturn");
            return canReturnAnswer;
        }

        public static string getVersion()
        {
            Record("getVersion");
            return version;
        }

        public static void CloseAllSocket()
        {
            Record("CloseAllSocket");
        }

        public static void ReConnect()
        {
            Record("ReConnect");
        }

        public static void CheckStmVersion()
        {
            Record("CheckStmVersion");
        }

        public static void GotoUserLogin(string appId, string appVersion, string mobKey, string mobSecret)
        {
            Record("GotoUserLogin", appId, appVersion, mobKey, mobSecret);
        }

        public static void GotoUserCentre(string appId, string version)
        {
            Record("GotoUserCentre", appId, version);
        }

        public static void SendRobotInfo(string robot, string sn)
        {
            Record("SendRobotInfo", robot, sn);
        }

        /// <summary>
        /// The bytes of the named file.
        /// </summary>
        public static byte[] LoadAsset(string path)
        {
            Record("LoadAsset", path);
            return File.ReadAllBytes(path);
        }
    }
}
