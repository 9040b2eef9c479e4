/*
 * Two callback delegates, one with no argument and one taking a System.Object.
 */
using System;

namespace LoveDance.Client.Logic.Tips
{
    public delegate void CallBKNoData();
    public delegate void CallBKWithData(Object data);
}
