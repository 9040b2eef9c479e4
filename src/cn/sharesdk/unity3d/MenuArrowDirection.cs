namespace cn.sharesdk.unity3d
{
	/// <summary>
	/// 定义菜单箭头指向
	/// </summary>
	public enum MenuArrowDirection : int
	{
        /// <summary>
        /// 菜单箭头指向上方
		/// </summary>
        Up = 1 << 0,
        /// <summary>
        /// 菜单箭头指向下方
        /// </summary>
        Down = 1 << 1,
        /// <summary>
        /// 菜单箭头指向左方
        /// </summary>
        Left = 1 << 2,
        /// <summary>
        /// 菜单箭头指向右方
        /// </summary>
        Right = 1 << 3,
        /// <summary>
        /// 菜单箭头方向不限
        /// </summary>
        Any = 1 << 0 | 1 << 1 | 1 << 2 | 1 << 3,
        /// <summary>
        /// 未知的菜单箭头指向
        /// </summary>
        Unknown = int.MaxValue,
	}
}
