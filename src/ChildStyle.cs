/*
 * Drives a child character's animations from a per-state configuration table: it loads the default
 * clips for the state types allowed in a stage, then plays them by each state's play mode.
 * PrepareChildStyle records the allowed types, builds name and info lists with InitAniData, and
 * starts the PrepareChildAni coroutine; nothing plays until that coroutine sets m_IsCompletePre.
 * After that, Update ticks a countdown that returns to the stand clip when a one-shot clip ends.
 * It also ticks a step timer that moves queued or random playback on after each clip's length plus
 * its configured gap. Extra per-state lists added with AddStateExWithLoad take precedence over the
 * defaults, and single named actions are loaded, played and released separately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Data.Child;

/// <summary>
/// 小孩动作play类
/// </summary>
public class ChildStyle : MonoBehaviour {

    /// <summary>
    /// Cached from StaticData on the first read of ChildStateAniDic. PlayChildAnimation and
    /// GetWaitTime read this field directly, so they depend on InitAniData having gone through the
    /// property via GetAniList.
    /// </summary>
    private Dictionary<uint, ChildAniList> m_ChildStateAniDic = null;

    /// <summary>
    /// The state whose clips are played; it only plays while it is also in m_CurTypeList.
    /// </summary>
    private ChildStateType m_CurrentType = ChildStateType.Stand;

    /// <summary>
    /// Clip names per state type from the configuration, filled by InitAniData on each preparation
    /// and emptied by RemoveChildAnimation.
    /// </summary>
    private Dictionary<ChildStateType, List<string>> m_AninameDic = new Dictionary<ChildStateType, List<string>>();//默认动作

    /// <summary>
    /// Replacement clip names per state type; when a type has an entry here, PlayChildAnimation
    /// plays these names instead of the defaults.
    /// </summary>
    private Dictionary<ChildStateType, List<string>> m_AninameDicEx = new Dictionary<ChildStateType, List<string>>();//特殊动作

    /// <summary>
    /// State types allowed in the current stage, taken from GetStateListByStage; a current type
    /// outside this list falls back to the stand clip.
    /// </summary>
    private List<ChildStateType> m_CurTypeList = null;//当前状态的动作列表

    /// <summary>
    /// Chooses between the boy and girl id lists in InitAniData, so it has to be set before that
    /// call.
    /// </summary>
    private bool m_IsBoy = false;//是否是男宝宝

    /// <summary>
    /// Created on each PrepareChildStyle around the target object; every clip add, play and destroy
    /// goes through it.
    /// </summary>
    private AnimationCell m_CurrentAniCell = null;

    /// <summary>
    /// Fallback clip name, crossfaded to after one-shot clips end and whenever the current state
    /// cannot be played; it is only used if a clip of that name was added to the cell.
    /// </summary>
    public string ChildStand { get { return "DAIJI"; } }

    public AnimationCell CurrentAniCell { get { return m_CurrentAniCell; } }

    /// <summary>
    /// 当前播放的状态
    /// </summary>
    public ChildStateType CurrentType
    {
        get { return m_CurrentType; }
        // Setting this directly does not restart playback; ChangeChildStyleState does, and it also
        // resets the timers.
        set { m_CurrentType = value; }
    }

    /// <summary>
    /// Counts down a one-shot clip's length and then runs its callback; OnUpdate ticks it only
    /// while it is started.
    /// </summary>
    private CountDownStruct m_CountDownStruct = new CountDownStruct();

    private CoroutineHelper m_ChildAniCoroutine = null;

    /// <summary>
    /// Created lazily so the wrapped PrepareChildAni coroutine is bound to this component;
    /// PrepareChildStyle starts it and RemoveChildAnimation stops it.
    /// </summary>
    private CoroutineHelper ChildAniCoroutine
    {
        get
        {
            if (m_ChildAniCoroutine == null)
            {
                m_ChildAniCoroutine = new CoroutineHelper(this, PrepareChildAni);
            }
            return m_ChildAniCoroutine;
        }
    }

    /// <summary>
    /// 状态对应的动作组
    /// </summary>
    public Dictionary<uint, ChildAniList> ChildStateAniDic
    {
        get
        {
            if (m_ChildStateAniDic == null)
            {
                m_ChildStateAniDic = StaticData.ChildDataMgr.StateAniListDic;
            }
            return m_ChildStateAniDic;
        }
    }

    /// <summary>
    /// 根据状态得到动作id集
    /// </summary>
    /// <param name="state">动作状态</param>
    /// <returns></returns>
    public ChildAniList GetAniList(uint state)
    {
        // Returns null for a state that has no configuration row.
        ChildAniList result = null;
        if (ChildStateAniDic.ContainsKey(state))
        {
            result = ChildStateAniDic[state];
        }
        return result;
    }

    /// <summary>
    /// Set by PrepareChildAni once the default clips are loaded and added; until then Update,
    /// OnEnable and PlayChildAnimation do nothing. PrepareChildStyle clears it again.
    /// </summary>
    private bool m_IsCompletePre = false;

    /// <summary>
    /// Per state type, the info rows kept alongside m_AninameDic, so AddAniClip can pass each
    /// clip's wrap mode, layer and weight.
    /// </summary>
    private Dictionary<ChildStateType, List<PlayAnimationInfo>> m_PlayInfoDic = null;

    /// <summary>
    /// Position in the list for Loop mode; OnUpdate also increments it and sets it back to 0 once
    /// it passes the list count.
    /// </summary>
    private int m_CurIndex = 0;

    /// <summary>
    /// 队列内只播放一次的标记
    /// </summary>
    private int m_OncePlayIndex = 0;

    /// <summary>
    /// Seconds accumulated since the current step started, compared against m_IntervalDuration.
    /// </summary>
    private float m_Interval = 0.0f;

    /// <summary>
    /// Clip length plus configured gap; e.g. a 1.5 s clip with gap 2 gives 3.5, so the next step
    /// starts 3.5 s after this one.
    /// </summary>
    private float m_IntervalDuration = 0.0f;

    /// <summary>
    /// Turned on by the one-shot play methods and off by Loop mode, so only one-shot playback
    /// advances on the timer.
    /// </summary>
    private bool m_NeedUpdate = false;

    private ChildAnimationMode m_CurplayMode = ChildAnimationMode.QueueOnce;

    /// <summary>
    /// Refers to the same list object stored in the name dictionaries, not a copy.
    /// </summary>
    private List<string> m_CurAniList = new List<string>();

    /// <summary>
    /// Remembered so StopActionAnimation can remove and release this action's clip later.
    /// </summary>
    private string m_ActionName;

    /// <summary>
    /// Remembered so StopInterActionAnimation can remove and release this clip later.
    /// </summary>
    private string m_InterActionName;

    /// <summary>
    /// When re-enabled after loading has finished, the current state restarts from its first clip;
    /// before that, PrepareChildAni starts playback itself.
    /// </summary>
    void OnEnable()
    {
        if (m_IsCompletePre)
        {
            m_CurIndex = 0;
            m_Interval = 0.0f;
            m_IntervalDuration = 0.0f;
            m_OncePlayIndex = 0;
            PlayChildAnimation();
        }
    }

    void Update()
    {
        if (m_IsCompletePre)
        {
            OnUpdate();
        }
    }

    /// <summary>
    /// Public, so it can also be driven from outside; Update calls it only after loading has
    /// finished.
    /// </summary>
    public void OnUpdate()
    {
        // The countdown ticks independently of m_NeedUpdate, so a pending return to the stand clip
        // still fires while the step timer is off.
        if (m_CountDownStruct.IsStart)
        {
            m_CountDownStruct.OnUpdate(Time.deltaTime);
        }

        if (m_IsCompletePre && m_NeedUpdate)
        {
            m_Interval = m_Interval + Time.deltaTime;
           
            if (m_Interval >= m_IntervalDuration)
            {
                // Subtracting keeps any overshoot, but the one-shot play methods reset m_Interval
                // to 0 when they start a new clip.
                m_Interval = m_Interval - m_IntervalDuration;
                m_CurIndex = m_CurIndex + 1;

                // The index may equal the count here; PlayAniByLoop wraps that case back to 0
                // itself.
                if (m_CurAniList != null && m_CurIndex > m_CurAniList.Count)
                {
                    m_CurIndex = 0;
                }

                // Capped at the count. With three clips, index 0 plays at the start and the timer
                // steps play indices 1 and 2. The index then stays at 3, PlayAniByQueueOnce plays
                // nothing, and the queue stays finished until a state change or re-enable resets
                // it.
                if (m_CurAniList != null && m_OncePlayIndex < m_CurAniList.Count)
                {
                    m_OncePlayIndex++;
                }

                //播放动画
                PlayChildAnimation();
            }
        }
    }

    /// <summary>
    /// 切换动作的状态
    /// </summary>
    /// <param name="type">动作类型</param>
    public void ChangeChildStyleState(ChildStateType type)
    {
        // Ignores a repeat of the current type and any type outside the stage list, so a call
        // cannot restart the state that is already playing.
        if (m_CurrentType != type && m_CurTypeList != null && m_CurTypeList.Contains(type))
        {
            m_CurrentType = type;
            m_CurIndex = 0;
            m_Interval = 0.0f;
            m_IntervalDuration = 0.0f;
            m_OncePlayIndex = 0;
            PlayChildAnimation();
        }
    }


    /// <summary>
    /// 设定属性并加载默认动作
    /// </summary>
    /// <param name="state">当前阶段状态</param>
    /// <param name="curType">初始动作类型</param>
    /// <param name="isBoy">是否是男宝宝</param>
    /// <param name="targetObj">动作对应谁身上</param>
    public void PrepareChildStyle(ChildStageState state, ChildStateType curType, bool isBoy, GameObject targetObj)
    {
        // Cleared before loading starts, so Update and PlayChildAnimation stay idle until the new
        // clips are in the cell.
        m_OncePlayIndex = 0;
        m_IsCompletePre = false;
        CurrentType = curType;
        m_CurTypeList = GetStateListByStage(state);
        // Both of these have to be set before InitAniData and the coroutine: one picks the id
        // lists, the other receives the clips.
        m_IsBoy = isBoy;
        m_CurrentAniCell = new AnimationCell(targetObj);
        // m_AninameDic.Add throws on a type already present, so the default lists must have been
        // cleared by RemoveChildAnimation before this component is prepared again.
        InitAniData(state);
        // The coroutine loads all default names, adds their clips and then plays the current
        // state.
        ChildAniCoroutine.StartCoroutine(true);
    }


    /// <summary>
    /// 切换动作状态
    /// </summary>
    /// <param name="stateExDic">动作状态动作对（动作IPlayAnimationInfo类型）</param>
    /// <param name="onLoadFinish">加载完成回调</param>
    public void AddStateExWithLoad(Dictionary<ChildStateType, List<IPlayAnimationInfo>> stateExDic, Callback onLoadFinish)
    {
        List<IPlayAnimationInfo> loadList = new List<IPlayAnimationInfo>();
        foreach (var stateEx in stateExDic.Keys)
        {
            //如果状态已经存在则先移除状态
            if (m_AninameDicEx.ContainsKey(stateEx))
            {
                // Releases the earlier list's loader references before the list is replaced, so
                // each type keeps one set.
                RemoveChildAnimationStateEx(stateEx);
            }
            // A null info maps to a null name; PrepareStateExAnis skips that entry when loading.
            m_AninameDicEx[stateEx] = CommonFunc.Map<IPlayAnimationInfo, string>(stateExDic[stateEx], GetAniName);
            loadList.AddRange(stateExDic[stateEx]);
        }

        // The names are registered before loading, so the type already overrides the defaults when
        // this returns, while its clips are still being added.
        StartCoroutine(PrepareStateExAnis(loadList, onLoadFinish));

    }

    /// <summary>
    /// 移除状态
    /// </summary>
    /// <param name="removeStateList">需要移除状态的列表</param>
    /// <returns>是否移除了状态</returns>
    public bool RemoveStateEx(List<ChildStateType> removeStateList)
    {
        bool ret = false;
        if (removeStateList != null)
        {
            int removeStateCount = removeStateList.Count;
            for (int i = 0; i < removeStateCount; i++)
            {
                var state = removeStateList[i];
                // The call comes first so the short-circuit || cannot skip removal after an
                // earlier success; the result is true if any listed state was removed.
                ret = RemoveChildAnimationStateEx(state) || ret;
            }
        }
        return ret;
    }

    /// <summary>
    /// 初始化动作数据
    /// </summary>
    /// <param name="state">当前舞台状态</param>
    private void InitAniData(ChildStageState state)
    {
        // Always a list, empty for an unknown stage.
        List<ChildStateType> typeList = GetStateListByStage(state);
        if (typeList == null)
        {
            return;
        }
        m_PlayInfoDic=new Dictionary<ChildStateType, List<PlayAnimationInfo>>();
        for (int k = 0; k < typeList.Count; k++)
        {
            // The configuration table is keyed by the state type cast to byte.
            ChildAniList aniList = GetAniList((byte)(typeList[k]));
            List<uint> intList = new List<uint>();
            if (aniList != null)
            {
                // Picks the per-sex id list; a missing row or a null list gives the type no entry
                // in either dictionary.
                intList = m_IsBoy?aniList.BoyAniList:aniList.GrilAniList;
            }
            if (intList == null)
            {
                continue;
            }

            List<PlayAnimationInfo> playInfoList = new List<PlayAnimationInfo>();
            List<string> tempList = new List<string>();
            for (int j = 0; j < intList.Count; j++)
            {
                // Ids without info are skipped, so the name list and the info list keep the same
                // length and order.
                PlayAnimationInfo tempInfo = ResDataMgr.GetAniInfoByID(intList[j]);
                if (tempInfo != null)
                {
                    tempList.Add(tempInfo.AnimationName);
                    playInfoList.Add(tempInfo);
                }
            }
            m_AninameDic.Add(typeList[k], tempList);
            m_PlayInfoDic.Add(typeList[k], playInfoList);
        }
    }

    /// <summary>
    /// 获得动作名称
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    private string GetAniName(IPlayAnimationInfo info)
    {
        return info != null ? info.AnimationName : null;
    }

    private IEnumerator PrepareChildAni()
    {
        // Names from every state type are gathered and loaded together in one pass.
        List<string> tempName = new List<string>();
        foreach (var type in m_AninameDic.Keys)
        {
            tempName.AddRange(m_AninameDic[type]);
        }

        // The loader iterator is stepped once per frame; values it yields are discarded rather
        // than waited on.
        IEnumerator itor = AnimationLoader.LoadChildAnimation(tempName);
        while (itor.MoveNext())
        {
            yield return null;
        }

        // Set before AddAniClip and PlayChildAnimation, because PlayChildAnimation returns at once
        // while it is false.
        m_IsCompletePre = true;

        //动画加载完成，则添加动画
        AddAniClip();
        PlayChildAnimation();

        yield break;
    }

    /// <summary>
    /// 单一动作加载通过ID加载
    /// </summary>
    /// <param name="aniID">对应动作ID</param>
    public IEnumerator PrepareChildAniByName(uint aniID)
    {

        List<string> tempName = new List<string>();
        PlayAnimationInfo tempInfo = ResDataMgr.GetAniInfoByID(aniID);
        if (tempInfo != null)
        {
            tempName.Add(tempInfo.AnimationName);
        }
        
        IEnumerator itor = AnimationLoader.LoadChildAnimation(tempName);
        while (itor.MoveNext())
        {
            yield return null;
        }
        // The clip is added only after loading; an unknown id loads an empty list and adds
        // nothing.
        AddAniClipByID(aniID);

    }

    /// <summary>
    /// 单一动作加载通过动作名字进行加载
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public IEnumerator PrepareChildAniByNameAndPlay(string name)
    {
        // An empty name ends the coroutine without loading or playing.
        if (string.IsNullOrEmpty(name))
        {
            yield break;
        }

        m_ActionName = name;
        IEnumerator itor = AnimationLoader.LoadSingleAnimation(name);
        while (itor.MoveNext())
        {
            yield return null;
        }
         
        // Added looping on layer 5 with weight 0; PlayAniByName then switches the clip to play
        // once.
        m_CurrentAniCell.AddClip(AnimationLoader.GetAnimationClip(name), name, WrapMode.Loop, 5, 0.0f);

        GlobalFunc.DoPlayerMakerEvent(this, "ChildPostion", "NotResetPos");

        // Passes no callback, so the countdown ends without a follow-up action.
        PlayAniByName(name,null);

    }

    /// <summary>
    /// 单一动作加载通过动作名字进行加载
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public IEnumerator PrepareChildAniByName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            yield break;
        }
        m_InterActionName = name;
        IEnumerator itor = AnimationLoader.LoadSingleAnimation(name);
        while (itor.MoveNext())
        {
            yield return null;
        }

        // This variant only loads and adds the clip; it does not play it.
        m_CurrentAniCell.AddClip(AnimationLoader.GetAnimationClip(name), name, WrapMode.Loop, 5, 0.0f);

        GlobalFunc.DoPlayerMakerEvent(this, "ChildPostion", "NotResetPos");

    }

    /// <summary>
    /// 加载特殊动作状态下的动画
    /// </summary>
    /// <param name="aniNames">动画名称列表</param>
    /// <param name="onFinish">加载完成后回调</param>
    /// <returns></returns>
    private IEnumerator PrepareStateExAnis(List<IPlayAnimationInfo> aniNames, Callback onFinish)
    {
        if (aniNames != null)
        {
            int count = aniNames.Count;
            for (int i = 0; i < count; i++)
            {
                IPlayAnimationInfo item = aniNames[i];
                // Null entries and empty names are skipped, and the clips load one after another.
                if (item == null)
                {
                    continue;
                }
                string aniName = item.AnimationName;
                if(string.IsNullOrEmpty(aniName))
                {
                    continue;
                }
                IEnumerator itor = AnimationLoader.LoadSingleAnimation(aniName);
                while (itor.MoveNext())
                {
                    yield return null;
                }
                // Unlike the defaults, these clips also take the configured speed.
                m_CurrentAniCell.AddClip(AnimationLoader.GetAnimationClip(aniName), aniName, (WrapMode)(int)item.PlayMode, (int)item.Layer, (float)item.Weight,item.Speed);
            }
        }

        // Runs after every listed clip has been added, and also when the list is null.
        if (onFinish != null)
        {
            onFinish();
        }
        yield break;
    }

    /// <summary>
    /// 给动作数据添加有效动作剪辑
    /// </summary>
    private void AddAniClip()
    {
        if (m_CurrentAniCell != null)
        {
            if (m_PlayInfoDic == null)
            {
                return;
            }
            // Clips of every state type in the stage are added at once, so later state changes
            // need no loading.
            List<PlayAnimationInfo> allAniList=new List<PlayAnimationInfo>();
            foreach (var type in m_PlayInfoDic.Keys)
            {
                allAniList.AddRange(m_PlayInfoDic[type]);
            }
            for (int i = 0; i < allAniList.Count; i++)
            {
                PlayAnimationInfo tempInfo = allAniList[i];
                // Looks up each clip by name from the loader, which PrepareChildAni has already
                // filled.
                m_CurrentAniCell.AddClip(AnimationLoader.GetAnimationClip(tempInfo.AnimationName), tempInfo.AnimationName, (WrapMode)((int)tempInfo.PlayMode), (int)tempInfo.Layer, (float)tempInfo.Weight);
            }

           
        }
    }
    /// <summary>
    /// 管家虎添加单个有效动作剪辑
    /// </summary>
    public void AddAniClipByID(uint aniID)
    {
        if (m_CurrentAniCell != null)
        {
            PlayAnimationInfo tempInfo = ResDataMgr.GetAniInfoByID(aniID);
            if (tempInfo != null)
            {
                m_CurrentAniCell.AddClip(AnimationLoader.GetAnimationClip(tempInfo.AnimationName), tempInfo.AnimationName, (WrapMode)((int)tempInfo.PlayMode), (int)tempInfo.Layer, (float)tempInfo.Weight);
            }
        }
    }


    /// <summary>
    /// 播放对应动作状态的动画
    /// </summary>
    private void PlayChildAnimation()
    {
        if (!m_IsCompletePre)
        {
            return;
        }

        if (m_CurTypeList != null && m_CurTypeList.Contains(m_CurrentType))
        {
            uint state = (byte)m_CurrentType;
            if(m_ChildStateAniDic!=null&&m_ChildStateAniDic.ContainsKey(state))
            {
            
                // The play mode comes from the state's configuration row, whichever name list is
                // used.
                uint mode = m_ChildStateAniDic[state].m_PlayMode;

                // The extra list wins over the default list for the same type.
                if(m_AninameDicEx.ContainsKey(m_CurrentType))
                {
                    m_CurplayMode = (ChildAnimationMode)((byte)mode);
                    m_CurAniList = m_AninameDicEx[m_CurrentType];
                    PlayChildAniByMode();
                }
                else if (m_AninameDic.ContainsKey(m_CurrentType))
                {
                    m_CurplayMode = (ChildAnimationMode)((byte)mode);
                    m_CurAniList = m_AninameDic[m_CurrentType];
                    PlayChildAniByMode();
                }
            }
        }
        else
        {
            // The current type is not allowed in this stage, so the stand clip is shown. A type
            // that is allowed but has no configuration row or names starts nothing new.
            PlayStandAni();
        }

    }

    /// <summary>
    /// 根据状态组的播放方式来进行动作的播放
    /// </summary>
    private void PlayChildAniByMode()
    {
        switch (m_CurplayMode)
        {
            case ChildAnimationMode.Loop:
                PlayAniByLoop(m_CurAniList);
                break;

            case ChildAnimationMode.RandomOnce:
                PlayAniByRandomOnce(m_CurAniList);
                break;

            case ChildAnimationMode.QueueOnce:
                PlayAniByQueueOnce(m_CurAniList);
                break;

            // Any other mode value from the table falls back to the stand clip.
            default:
                PlayStandAni();
                break;
        }
    }


    /// <summary>
    /// 默认动作
    /// </summary>
    private void PlayStandAni()
    {
        if (m_CurrentAniCell == null)
        {
            return;
        }

        if (m_CurrentAniCell.GetClip(ChildStand) != null)
        {
            m_CurrentAniCell.CrossFade(ChildStand);
        }
    }

    /// <summary>
    /// 循环方式播放动作
    /// </summary>
    /// <param name="aniList"></param>
    private void PlayAniByLoop(List<string> aniList)
    {
        // A null or empty list shows the stand clip instead.
        if (aniList != null && aniList.Count > 0)
        {
            if (m_CurIndex < aniList.Count)
            {
                // Rewind restarts the clip, then a 0.3 s crossfade stops the other clips on the
                // same layer.
                m_CurrentAniCell.Rewind();
                m_CurrentAniCell.CrossFade(aniList[m_CurIndex], 0.3f, PlayMode.StopSameLayer);

                // Loop mode turns the step timer off, so the clip keeps running by the wrap mode
                // it was added with until the state changes.
                m_IntervalDuration = 0;
                m_NeedUpdate = false;
                m_Interval = 0;
            }
            else
            {
                // An index past the end wraps to 0; the recursive call then takes the first
                // branch, because the list is non-empty.
                m_CurIndex = 0;
                PlayAniByLoop(aniList);
            }
        }
        else
        {
            PlayStandAni();
        }

    }

    /// <summary>
    /// 随机一次
    /// </summary>
    private void PlayAniByRandomOnce(List<string> aniList)
    {
        if (m_CurrentAniCell != null && aniList != null && aniList.Count > 0)
        {
            m_CurIndex = 0;
            
            float gapTime = 0;
            // The int overload excludes the upper bound, so the index is always within 0 to
            // Count-1.
            int aniindex = Random.Range(0, aniList.Count);
            string aniName = aniList[aniindex];
            AnimationClip clip = m_CurrentAniCell.GetClip(aniName);

            if (clip != null)
            {
                // The wrap mode is set on the clip object itself, so it stays Once for later plays
                // from any mode.
                clip.wrapMode = WrapMode.Once;
                m_CurrentAniCell.Rewind();
                m_CurrentAniCell.CrossFade(aniName);

                // The gap is read by the random index; e.g. picking index 2 with GapTime [1, 4]
                // gives 4 through GetWaitTime's last-entry fallback.
                gapTime = GetWaitTime(aniindex);
                m_IntervalDuration = gapTime + clip.length;
                m_NeedUpdate = true;
                m_Interval = 0;
                // After the clip's length, playback returns to the stand clip; the step timer
                // fires gap seconds later and picks again.
                m_CountDownStruct.OnReset(clip.length, () =>
                {
                    if (m_CurrentAniCell.GetClip(ChildStand) != null)
                    {
                        m_CurrentAniCell.CrossFade(ChildStand);
                    }
                });

            }
        }
    }

    /// <summary>
    /// 动作一次播放
    /// </summary>
    private void PlayAniByQueueOnce(List<string> aniList)
    {
        if (m_CurrentAniCell != null && aniList != null && m_OncePlayIndex < aniList.Count)
        {
            float gapTime = 0;
            // Plays by m_OncePlayIndex, not m_CurIndex.
            AnimationClip clip = m_CurrentAniCell.GetClip(aniList[m_OncePlayIndex]);
            if (clip != null)
            {
                clip.wrapMode = WrapMode.Once;
                m_CurrentAniCell.Rewind();
                m_CurrentAniCell.CrossFade(clip.name);

                gapTime = GetWaitTime(m_OncePlayIndex);
                
                m_IntervalDuration = gapTime + clip.length;
                m_NeedUpdate = true;
                m_Interval = 0;
                m_CountDownStruct.OnReset(clip.length, () =>
                {
                    
                    if (m_CurrentAniCell.GetClip(ChildStand) != null)
                    {
                        m_CurrentAniCell.CrossFade(ChildStand);
                    }
                });
            }
            else
            {
                Debug.LogError("ChildStyle PlayAniByQueueOnce play aniClip can not be null! index:" + m_OncePlayIndex + ", clipName:" + aniList[m_OncePlayIndex]);
            }
        }
    }

    /// <summary>
    /// 预加载动作
    /// </summary>
    /// <param name="animation"></param>
    /// <returns></returns>
    public IEnumerator PrepareActionAnimation(string animation)
    {
        // Steps PrepareChildAniByName(string) inside the caller's coroutine, one frame per step.
        IEnumerator itor = PrepareChildAniByName(animation);
        while (itor.MoveNext())
        {
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// 播放动作
    /// </summary>
    /// <param name="animation"></param>
    public void PlayActionAnimation(string animation)
    {
        // Any earlier clip of this name is destroyed and released first, so the following
        // coroutine loads and adds it anew.
        RemoveClipByName(animation);
        Coroutine itor = StartCoroutine(PrepareChildAniByNameAndPlay(animation));
    }

    /// <summary>
    /// 停止交互
    /// </summary>
    public void StopActionAnimation()
    {
        // Releases the name stored by PrepareChildAniByNameAndPlay, then sends the reset event.
        RemoveClipByName(m_ActionName);
        GlobalFunc.DoPlayerMakerEvent(this, "ChildPostion", "ResetRightPos");
    }

    /// <summary>
    /// 预览图停止交互
    /// </summary>
    public void StopInterActionAnimation()
    {
        // Releases the name stored by PrepareChildAniByName(string), then sends the reset event.
        RemoveClipByName(m_InterActionName);
        GlobalFunc.DoPlayerMakerEvent(this, "ChildPostion", "ResetRightPos");
    }
    /// <summary>
    /// 播放指定动作
    /// </summary>
    /// <param name="animation">动作名</param>
    public void PlayAniByName(string animation,Callback callBack)
    {
        if (m_CurrentAniCell != null)
        {
            float gapTime = 0;
            AnimationClip clip = m_CurrentAniCell.GetClip(animation);
            if (clip != null)
            {
                // Makes the same change to the shared clip object as the other one-shot methods.
                clip.wrapMode = WrapMode.Once;
                m_CurrentAniCell.Rewind();
                m_CurrentAniCell.CrossFade(clip.name);

                // The gap is taken by m_OncePlayIndex of the current state, since a named action
                // has no index of its own.
                gapTime = GetWaitTime(m_OncePlayIndex ); 

                m_IntervalDuration = gapTime + clip.length;
                m_NeedUpdate = true;
                m_Interval = 0;
                // The callback runs half a second before the clip ends; e.g. a 2 s clip calls it
                // at 1.5 s.
                m_CountDownStruct.OnReset(clip.length-0.5f, callBack);
            }
            else
            {
                Debug.Log("ChildStyle PlayAniByQueueOnce play aniClip can not be null!");
            }
        }
    }





    /// <summary>
    /// 得到当前动作的等待时间
    /// </summary>
    /// <param name="curIndex">动作下标</param>
    /// <returns>动作等待时间</returns>
    private float GetWaitTime(int curIndex)
    {

        float result = 0;
        ChildAniList aniData = null;

        byte state = (byte)m_CurrentType;

        // Returns 0 when the current type has no configuration row.
        if (m_ChildStateAniDic.ContainsKey(state))
        {
            aniData = m_ChildStateAniDic[state];
        }

        if (aniData == null)
        {
            return result;
        }

        List<uint> gapTimeList = aniData.GapTime;
        if (gapTimeList != null)
        {
            // Uses the gap at the index when present; an index past the end reuses the last entry,
            // e.g. GapTime [2, 5] with index 3 gives 5. A null or empty list gives 0.
            if (curIndex < gapTimeList.Count)
            {
                result = gapTimeList[curIndex];
            }
            else if (gapTimeList.Count > 0)
            {
                int index = gapTimeList.Count > 0 ? gapTimeList.Count - 1 : 0;
                result = gapTimeList[index];
            }
        }

        return result;
    }

    #region 移除特殊动作的动画资源引用

    /// <summary>
    /// 给移除对象调用(慎用)
    /// </summary>
    public void BeRemoved()
    {
        RemoveChildAnimation();
    }

    private void RemoveChildAnimation()
    {
        // Stops any preload still running before its names are released.
        ChildAniCoroutine.StopCoroutine();
        if (m_AninameDic == null)
        {
            return;
        }

        List<string> nameList = new List<string>();
        foreach (var type in m_AninameDic.Keys)
        {
            nameList.AddRange(m_AninameDic[type]);
        }

        // Each default name is destroyed in the cell and released in the loader; the extra lists
        // in m_AninameDicEx are not touched.
        for (int i = 0; i < nameList.Count; i++)
        {
            if (m_CurrentAniCell != null)
            {
                m_CurrentAniCell.DestroyClip(nameList[i]);
            }
            AnimationLoader.ReleaseSingleAnimation(nameList[i]);
        }
        // Clearing lets a later PrepareChildStyle add the same state types again.
        m_AninameDic.Clear();
        if (m_PlayInfoDic != null)
        {
            m_PlayInfoDic.Clear();
        }
    }

    /// <summary>
    /// 移除对应动作状态的资源
    /// </summary>
    /// <param name="state">动作状态</param>
    /// <returns>是否移除了动作状态</returns>
    private bool RemoveChildAnimationStateEx(ChildStateType state)
    {
        if (m_AninameDicEx.ContainsKey(state))
        {
            var aninameList = m_AninameDicEx[state];
            int count = aninameList != null ? aninameList.Count : 0;
            for (int i = 0; i < count; i++)
            {
                AnimationLoader.ReleaseSingleAnimation(aninameList[i]);
            }
            // Releases loader references only; clips that PrepareStateExAnis already added to the
            // cell stay there.
            aninameList.Clear();
            m_AninameDicEx.Remove(state);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据剪辑ID移除剪辑
    /// </summary>
    /// <param name="cilpID">剪辑ID</param>
    public void RemoveClipByID(uint cilpID)
    {
        PlayAnimationInfo tempInfo = ResDataMgr.GetAniInfoByID(cilpID);
        if (tempInfo != null && m_CurrentAniCell != null)
        {
            m_CurrentAniCell.DestroyClip(tempInfo.AnimationName);
            AnimationLoader.ReleaseSingleAnimation(tempInfo.AnimationName);
        }
    }

    /// <summary>
    /// 移除某一动作剪辑
    /// </summary>
    /// <param name="cilpName">剪辑名称</param>
    public void RemoveClipByName(string cilpName)
    {
        if (m_CurrentAniCell != null)
        {
            m_CurrentAniCell.DestroyClip(cilpName);
            // DestroyClip is called with any name, but the loader release only happens for a
            // non-empty one.
            if(!string.IsNullOrEmpty(cilpName))
            {
                AnimationLoader.ReleaseSingleAnimation(cilpName);
            }
            
        }
    }

    #endregion

    /// <summary>
    /// 得到某个阶段的有哪些动作
    /// </summary>
    /// <param name="state">阶段</param>
    /// <returns>动作列表</returns>
    private List<ChildStateType> GetStateListByStage(ChildStageState state)
    {
        // Stand is in every listed stage, so ChangeChildStyleState back to Stand is accepted in
        // all four stages.
        List<ChildStateType> result = new List<ChildStateType>();
        switch (state)
        {
            case ChildStageState.Normal:
                result.Add(ChildStateType.Stand);
                result.Add(ChildStateType.Idle);
                break;
            case ChildStageState.Amusement:
                result.Add(ChildStateType.Stand);
                result.Add(ChildStateType.Bend);
                result.Add(ChildStateType.HandsUp);
                break;
            case ChildStageState.Dance:
                result.Add(ChildStateType.Stand);
                result.Add(ChildStateType.Jump);
                result.Add(ChildStateType.Wave);
                break;
            case ChildStageState.UseProps:
                result.Add(ChildStateType.Stand);
                break;

            // An unknown stage gives an empty list, so any current state falls back to the stand
            // clip.
            default:
                break;
        }

        return result;
    }
}
