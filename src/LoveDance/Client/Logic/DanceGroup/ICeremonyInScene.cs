/*
 * Abstract contract for the ceremony's inner scene script; subclasses supply hiding the UI and
 * converting world positions to screen positions.
 */
using UnityEngine;

namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// 舞团仪式内场的场景脚本：结束仪式界面，把场景中的位置换成屏幕位置
    /// </summary>
    public abstract class ICeremonyInScene : IScenceType
    {
        public abstract void HideCeremonyUI();

        public abstract Vector3 GetTransScreenPos(Vector3 pos);
    }
}
