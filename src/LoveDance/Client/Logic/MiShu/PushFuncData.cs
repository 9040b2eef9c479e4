using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.MiShu;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// The features the server recommends (PushFunction gives the list, PushNewFunction adds to it
    /// and marks it new), and whether the cloth house tab is still unvisited in this session.
    /// </summary>
    public class PushFuncData
    {
        private static List<PushFunctionInfo> s_CurFuncList = null;
        private static bool s_HasNewPush = false;
        private static bool s_FirstIn = true;
        private static Callback s_OnNewPush = null;

        public static List<PushFunctionInfo> CurFuncList
        {
            get { return s_CurFuncList; }
        }

        public static bool HasNewPush
        {
            get { return s_HasNewPush; }
            set { s_HasNewPush = value; }
        }

        public static bool FirstIn
        {
            get { return s_FirstIn; }
            set { s_FirstIn = value; }
        }

        public static void RegisterOnNewPush(Callback callback)
        {
            s_OnNewPush += callback;
        }

        public static void UnRegisterOnNewPush(Callback callback)
        {
            s_OnNewPush -= callback;
        }

        public static void SetFuncList(List<PushFunctionInfo> funcList)
        {
            s_CurFuncList = funcList;
        }

        /// <summary>
        /// Newly pushed features go after those already listed; the list turns new and the
        /// listeners are told.
        /// </summary>
        public static void AddNewFuncs(List<PushFunctionInfo> funcList)
        {
            if (s_CurFuncList == null)
            {
                s_CurFuncList = new List<PushFunctionInfo>();
            }
            s_CurFuncList.AddRange(funcList);
            s_HasNewPush = true;
            if (s_OnNewPush != null)
            {
                s_OnNewPush();
            }
        }
    }
}
