/*
 * Defines the child-related quest goals and a happy-music count goal. Every class except the
 * max-level goal follows one pattern. Load reads a ushort target, and Value boxes and unboxes that
 * target. GetCompleteString fetches progress from the QuestItem under its own key, stores it, and
 * formats progress then target. GetCompleteTarget and GetCompleteCount return the stored values.
 * Only GetCompleteString refreshes the stored progress, so GetCompleteCount returns 0 or the
 * figure from an earlier item until the string has been built for the current one. The max-level
 * goal reads a level and formats only that level.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteHasChild_Gril : IQuestComplete
    {
		/// <summary>
		/// The target is a ushort, while the cached progress is an int because
		/// QuestItem.GetCompleteCount's result is stored as an int.
		/// </summary>
		private ushort m_HasChild = 0;
		int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_Gril;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_HasChild = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_HasChild;
			}
			set
			{
				// Unboxing cast, so the caller must pass a boxed ushort. A boxed int throws
				// InvalidCastException here.
				m_HasChild = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// Refreshes the cached progress from the girl-child key before formatting. For
			// example, 1 of 2 girls passes (1, 2).
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_HasGrilChildNum);
			return string.Format(CompleteString.Instance.cs_HasGrilChildNum, m_CompleteCount, m_HasChild);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_HasChild;
		}

		/// <summary>
		/// Returns the value cached by GetCompleteString, so call that first for the same item.
		/// </summary>
		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

	  /// <summary>
	  /// Identical to the girl-child goal except for its type and its progress key and format
	  /// string.
	  /// </summary>
	  public class QuestCompleteHasChild_Boy : IQuestComplete
	{
		private ushort m_HasChild = 0;
		int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_Boy;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_HasChild = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_HasChild;
			}
			set
			{
				m_HasChild = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// Progress comes from the boy-child key. This is the only place the cache is updated.
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_HasBoyChildNum);
			return string.Format(CompleteString.Instance.cs_HasBoyChildNum, m_CompleteCount, m_HasChild);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_HasChild;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			// Returns 0 until GetCompleteString has run on this object.
			return m_CompleteCount;
		}
	}

    /// <summary>
    /// Target-only goal: it keeps no progress and formats just the required level.
    /// </summary>
    public class QuestCompleteChildMaxLevel : IQuestComplete
    {
		private ushort m_MaxChildLevel = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_MaxLevel;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_MaxChildLevel = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_MaxChildLevel;
			}
			set
			{
				// Unboxing cast: only a boxed ushort is accepted.
				m_MaxChildLevel = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// The level is turned into a string before formatting, so only slot 0 of the format is
			// filled. For example, a level of 5 passes "5".
			return string.Format(CompleteString.Instance.cs_ChildMaxLevel, m_MaxChildLevel.ToString());
		}
    }

    /// <summary>
    /// Play-with-child count goal, following the same load, cache and format pattern as the other
    /// child counts.
    /// </summary>
    public class QuestCompleteChildPlayGame : IQuestComplete
    {
		private ushort m_UseCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_PlayGame;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_UseCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_UseCount;
			}
			set
			{
				m_UseCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// Stores the play count from the QuestItem, then formats it as progress against the
			// ushort target.
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_ChildPlayNum);
			return string.Format(CompleteString.Instance.cs_ChildPlayCount, m_CompleteCount, m_UseCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_UseCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

    /// <summary>
    /// Feeding count goal with the same pattern. Only the progress key, format string and type
    /// differ.
    /// </summary>
    public class QuestCompleteChildFood : IQuestComplete
    {
		private ushort m_UseCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_Food;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_UseCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_UseCount;
			}
			set
			{
				m_UseCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// The cached progress is refreshed only here.
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_ChildFoodNum);
			return string.Format(CompleteString.Instance.cs_ChildFoodCount, m_CompleteCount, m_UseCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_UseCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

    /// <summary>
    /// Study count goal with the same pattern.
    /// </summary>
    public class QuestCompleteChildStudy : IQuestComplete
    {
		private ushort m_UseCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_Study;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_UseCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_UseCount;
			}
			set
			{
				m_UseCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_ChildStudyNum);
			return string.Format(CompleteString.Instance.cs_ChildStudyCount, m_CompleteCount, m_UseCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_UseCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

    /// <summary>
    /// Child action count goal with the same pattern.
    /// </summary>
    public class QuestCompleteChildAction : IQuestComplete
    {
		private ushort m_UseCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_Action;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_UseCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_UseCount;
			}
			set
			{
				m_UseCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_ChildActionNum);
			return string.Format(CompleteString.Instance.cs_ChildActionCount, m_CompleteCount, m_UseCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_UseCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

    /// <summary>
    /// Child interaction count goal with the same pattern.
    /// </summary>
    public class QuestCompleteChildInteract : IQuestComplete
    {
		private ushort m_UseCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.Child_Interact;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_UseCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_UseCount;
			}
			set
			{
				m_UseCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_ChildInteractNum);
			return string.Format(CompleteString.Instance.cs_ChildInteractCount, m_CompleteCount, m_UseCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_UseCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

    /// <summary>
    /// Exploration count goal. The target is kept as m_NeedCount, but the flow matches the other
    /// counts.
    /// </summary>
    public class QuestCompleteChildExplore : IQuestComplete
    {
		private ushort m_NeedCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.ChildExplore_Count;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_NeedCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_NeedCount;
			}
			set
			{
				m_NeedCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// Fetches exploration progress and formats it against the needed count.
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_ChildExploreNum);
			return string.Format(CompleteString.Instance.cs_ChildExploreCount, m_CompleteCount, m_NeedCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_NeedCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }

    /// <summary>
    /// Happy-music count goal, built like the child counts.
    /// </summary>
    public class QuestCompleteHappyMusic : IQuestComplete
    {
		private ushort m_NeedCount = 0;
		private int m_CompleteCount = 0;

		public override Quest_Complete_Type CompleteType
		{
			get
			{
				return Quest_Complete_Type.HappyMusic_Count;
			}
		}

		public override void Load(XQFileStream xFs)
		{
			m_NeedCount = xFs.ReadUShort();
		}

		public override object Value
		{
			get
			{
				return m_NeedCount;
			}
			set
			{
				m_NeedCount = (ushort)value;
			}
		}

		public override string GetCompleteString(QuestItem item)
		{
			// Progress for the happy-music key is stored here before formatting. Afterwards,
			// GetCompleteCount returns that same number.
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_HappyMusicNum);
			return string.Format(CompleteString.Instance.cs_HappyMusicNum, m_CompleteCount, m_NeedCount);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_NeedCount;
		}

		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }
}
