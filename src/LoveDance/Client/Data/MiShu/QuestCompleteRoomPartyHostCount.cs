/*
 * Declares five count-based quest goals. Each is a QuestCompleteCountBase given a progress key and
 * a format string from CompleteString.Instance, and each overrides only CompleteType. A new goal
 * of this kind needs a parameterless constructor that forwards its key and string, plus the
 * matching Quest_Complete_Type.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    /**
     * 需时尚页面商城道具安装次数
     */
    public class QuestCompleteSceneInstallation : QuestCompleteCountBase
    {
		/// <summary>
		/// The key and format string are fetched from the CompleteString singleton whenever an
		/// object is built, so that singleton must be usable by then.
		/// </summary>
		public QuestCompleteSceneInstallation():
			base(CompleteString.Instance.jsonKey_SceneInstallation,CompleteString.Instance.cs_SceneInstallation)
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get
            {
				return Quest_Complete_Type.Scene_Installation_Count;
            }
        }
    }

    public class QuestCompleteDiamondLeagueDance : QuestCompleteCountBase
    {
        /// <summary>
        /// 钻石之恋舞会参加次数
        /// </summary>
        public QuestCompleteDiamondLeagueDance() :
            base(CompleteString.Instance.jsonKey_DiamondLeagueDanceNum, CompleteString.Instance.cs_DiamondLeagueDanceNum)
        {

        }

        /// <summary>
        /// Type reported for the diamond dance-party attendance count.
        /// </summary>
        public override Quest_Complete_Type CompleteType
        {
            get
            {
                return Quest_Complete_Type.DiamondLeagueDance_Num;
            }
        }
    }

    /// <summary>
    /// 海选赛参加次数 
    /// </summary>
    public class QuestCompleteSelectionJoin : QuestCompleteCountBase
    {
        /// <summary>
        /// Forwards the audition-join key and format string to the count base.
        /// </summary>
        public QuestCompleteSelectionJoin() :
            base(CompleteString.Instance.jsonKey_SelectionJoinNum, CompleteString.Instance.cs_SelectionJoin)
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                // Type reported for the audition-join count.
                return Quest_Complete_Type.Quest_Complete_Selection_Join;
            }
        }
    }

    public class QuestCompleteSelectionPraise : QuestCompleteCountBase
    {
        /// <summary>
        /// 海选赛点赞
        /// </summary>
        public QuestCompleteSelectionPraise() :
            base(CompleteString.Instance.jsonKey_SelectionPraise, CompleteString.Instance.cs_SelectionPraise)
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                // Type reported for the audition-praise count.
                return Quest_Complete_Type.Quest_Complete_Selection_Praise;
            }
        }
    }

    public class QuestCompleteSelectionGift : QuestCompleteCountBase
    {
        /// <summary>
        /// 海选赛送礼物
        /// </summary>
        public QuestCompleteSelectionGift() :
            base(CompleteString.Instance.jsonKey_SelectionGift, CompleteString.Instance.cs_SelectionGift)
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                // Type reported for the audition-gift count. Apart from this and its key and
                // format string, the goal behaves exactly like the other count goals in this file.
                return Quest_Complete_Type.Quest_Complete_Selection_Gift;
            }
        }
    }
}
