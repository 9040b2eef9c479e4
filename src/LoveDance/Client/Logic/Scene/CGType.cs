namespace LoveDance.Client.Logic.Scene
{
    //cg播放类型枚举
    public enum CGType : int
    {
        /// <summary>
        /// Max is 4, one past the last CG type.
        /// </summary>
        None = 0,// 无cg
        XuYuanXing = 1,// 许愿星CG
        XinYuan = 2,// 心愿列车CG
        SongZou = 3,//伴唱按钮的CG
        Max = 4 //枚举最大值
    }
}
