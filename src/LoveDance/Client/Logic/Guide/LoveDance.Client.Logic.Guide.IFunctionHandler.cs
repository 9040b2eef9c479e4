/*
 * Defines how a function guide is shown and which way its arrow points, plus the two callbacks a
 * handler receives to continue or stop the guide.
 */
namespace LoveDance.Client.Logic.Guide
{
    public enum FunctionGuideShowType : byte
    {
        Dialog = 0,//左侧显示星之助人半身像，右侧显示一对话框，可左下角按钮继续
        DialogWithArrow = 1,//在#1的基础上，另有一个持续跳转的箭头指向引导入口
        DialogWithFinger = 2,//在#1的基础上，另有一个手指图片持续滑动双击闪烁N次
        DialogWithLongPress = 3,//在#1的基础上，另有一个手指图片持续按压指定引导入口
        DialogWithArrowInBlocking = 4,//战斗状态中引导，仅弹出一个指向入口的箭头
        
    }

    /// <summary>
    /// None is 4, not 0, so a default GuideArrowDir is L2R.
    /// </summary>
    public enum GuideArrowDir : byte
    {
        L2R = 0, 
        R2L = 1, 
        T2B = 2, 
        B2T = 3, 
        None = 4,
    }

    public interface IFunctionHandler
    {
        void OnGuideContinue();
        void OnGuideStop();
    }
}
