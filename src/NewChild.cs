/*
 * Builds and keeps up to date the 3D model of a child character. It clones a bone skeleton, picks
 * one loader per clothing slot from the child's equipped item IDs or from defaults, loads the
 * parts and binds their meshes to the bones. CreateChildPhysics must run first: it adds the pivot
 * and the optional title, then runs CreateBody. Later part swaps, reverts and server messages
 * reuse one pipeline: pick loaders, filter them with GetAttachRoleBodyLoaderList, load them, then
 * ProcessBody detaches, releases and attaches. Parts that must be downloaded get a local default
 * first and are swapped in when their download succeeds. The m_bHandling flag makes these
 * coroutines run one rebuild at a time.
 */
using LoveDance;
using LoveDance.Client;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Item;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

/// <summary>
/// Inherits from NetMonoBehaviour, so network message handlers registered in Start go through
/// NetObserver, and OnDestroy calls the base before leaving ChildManager.
/// </summary>
public class NewChild : NetMonoBehaviour
{
	// ===============================================
	// 公共变量
	public GameLayer m_CurrentChildLayer = GameLayer.Player;

	/// <summary>
	/// Cache for gameObject, filled on first read of cachedGameObject.
	/// </summary>
	private GameObject m_mGo = null;
	/// <summary>
	/// Added and initialised in CreateChildPhysics; CreateTitle parents the title under its
	/// PivotLookCamera.
	/// </summary>
	private PlayerPivot m_ChildPivot = null;
	/// <summary>
	/// Clone of the bone prefab, created lazily by ChildRoleBody; every skinned part is parented
	/// under it.
	/// </summary>
	private GameObject m_ChildBody = null;
	private Transform  m_ChildBodyTrans = null;
	private Transform  m_Trans = null;
	private ChildTitle m_NewChildTitle = null;
	private ChildAttr  m_ChildAttr = null;
	/// <summary>
	/// Set when ChildRoleBody first clones the skeleton; AttachToBone does nothing while it is
	/// null.
	/// </summary>
	private ChildBone  m_cChildBones = null;
	/// <summary>
	/// Set only at the end of CreateBody; until then ChangeCurrentLayer just records the layer
	/// without relayering objects.
	/// </summary>
	private bool       m_bBodyCreated = false;
	// ================UI部分================
	private GameObject m_UIChildCamera = null;
	private ChildStyle m_newChildStyle = null;

	private CapsuleCollider m_CapsuleCollider = null;

	/// <summary>
	/// Scratch transform reused by title, camera, light and attach code; it holds no lasting
	/// meaning between calls.
	/// </summary>
	private Transform	mTempTrans = null;
	/// <summary>
	/// Local offset of the UI camera from this object's root, used by CreateUIRoleCamera.
	/// </summary>
	public static readonly Vector3 DEFAULT_CAMERA_POS = new Vector3(0.04f, 1.1f, 4.65f);

	/// <summary>
	/// Applied to every SkinnedMeshRenderer attached by this class; no code in this class changes
	/// it.
	/// </summary>
	private bool m_bUseLightProb = true;

	/// <summary>
	/// Guard taken by BeginHandling and cleared by EndHandling. Every body rebuild waits on it, so
	/// two coroutines never attach or release parts at the same time.
	/// </summary>
	private bool m_bHandling = false;

	// 异步载入主角需要异步载入的模型匹配列表
	Dictionary<ChildItemType, ChildRoleLoader> m_dicAsyncBodyLoader = new Dictionary<ChildItemType, ChildRoleLoader>();

	/// <summary>
	/// Loader currently attached to each slot, indexed by (int)ChildItemType. LoaderNeedProc,
	/// CheckHasBodyChange and _UnloadBodyPartAsync read it; only ProcessBody fills it and only
	/// ReleaseBodyLoader clears it.
	/// </summary>
	ChildRoleLoader[] m_arBodyLoader = new ChildRoleLoader[(int)(ChildItemType.TypeMax)];

	// 部件模型列表匹配列表
	List<GameObject>[] m_arBodyRenderList = new List<GameObject>[(int)ChildItemType.TypeMax];

	/// <summary>
	/// Extra objects hung on bones, keyed by the name prefix that matched them (for example
	/// "brighthand_"), so DettachExtraFromBone can find them again.
	/// </summary>
	private Dictionary<string, GameObject> m_arBodyExtra = new Dictionary<string, GameObject>();

	/// <summary>
	/// Only the right-hand slot has extras. Children of its extra object whose names start with one
	/// of these prefixes go to the bone that ChildBone returns for that prefix.
	/// </summary>
	private Dictionary<ChildItemType, string[]> m_ExtraDic = new Dictionary<ChildItemType, string[]>()
		{
			{ChildItemType.ItemType_RightHand, new string[]{"blefthand_", "brighthand_", "bheadwear_"}}
		};


	/// <summary>
	/// Particle effects taken from each slot's loader in AttachBodyToBone; DettachFromBone clears
	/// the slot's entry.
	/// </summary>
	Dictionary<ParticleSystem, float>[] m_dicClothParticleEffect = new Dictionary<ParticleSystem, float>[(int)ChildItemType.TypeMax];


	private ChildComSkin m_ComSkinColor = null;
	private PlayerComSkin m_ComSkin = null;

	// 针对UIChild逻辑添加的属性
	private bool m_bToShow = false;
	/// <summary>
	/// Visibility is the AND of this flag and m_bToShow; see IsNeedShow.
	/// </summary>
	private bool m_IsParentShow = false;

	public GameObject UIChildCamera
	{
		get { return m_UIChildCamera;}
		set { m_UIChildCamera = value;}
	}

	public ChildAttr ChildAttrData
	{
		get { return m_ChildAttr; }
		set { m_ChildAttr = value; }
	}

	public PlayerPivot ChildPivot
	{
		get { return m_ChildPivot; }
	}

	public ChildBone ChildBones
	{
		get { return m_cChildBones; }
		set { m_cChildBones = value; }
	}

	/// <summary>
	/// Reading ChildRoleBody clones the skeleton if it does not exist yet, so this getter can
	/// create the body as a side effect.
	/// </summary>
	private Transform ChildBodyTrans
	{
		get
		{
			if (null == m_ChildBodyTrans && null != ChildRoleBody)
			{
				m_ChildBodyTrans = ChildRoleBody.transform;
			}

			return m_ChildBodyTrans;
		}
	}

	public Transform cachedTransform
	{
		get {
			if ( m_Trans == null )
			{
				m_Trans = transform;
			}
			return m_Trans;
		}
	}

	public GameObject cachedGameObject
	{
		get {
			if ( m_mGo == null )
			{
				m_mGo = gameObject;
			}
			return m_mGo;
		}
	}

	/// <summary>
	/// On first read, clones the bone prefab from BoneLoader, parents it under this object with
	/// identity local scale, rotation and position, and caches its ChildBone and transform. The
	/// setter only replaces the reference.
	/// </summary>
	public GameObject ChildRoleBody
	{
		get
		{
			if ( m_ChildBody == null )
			{
				m_ChildBody = (GameObject)Instantiate( BoneLoader.GetChildBone() );
				m_ChildBody.transform.parent = cachedTransform;

				m_ChildBody.transform.localScale = Vector3.one;
				m_ChildBody.transform.localRotation = Quaternion.Euler( Vector3.zero );
				m_ChildBody.transform.localPosition = Vector3.zero;

				m_cChildBones = m_ChildBody.GetComponentInChildren<ChildBone>();

				m_ChildBodyTrans = m_ChildBody.transform;
			}

			return m_ChildBody;
		}
		set
		{
			m_ChildBody = value;
		}
	}

	/// <summary>
	/// Created once, on first access. The boy flag comes from m_ChildAttr at that moment; if the
	/// attribute is still null, false is used and the object is not rebuilt later.
	/// </summary>
	public ChildComSkin ComSkinColor
	{
		get
		{
			if ( m_ComSkinColor == null )
			{
				bool isBoy = false;
				if ( m_ChildAttr != null )
				{
					isBoy = m_ChildAttr.IsBoy;
				}
				m_ComSkinColor = new ChildComSkin(this, isBoy);
			}

			return m_ComSkinColor;
		}
	}

	/// <summary>
	/// Given m_arBodyRenderList, the same array whose slots AttachBodyToBone fills and
	/// ReleaseBodyLoader clears. Its starting colour comes from ComSkinColor.
	/// </summary>
	public PlayerComSkin ComSkin
	{
		get
		{
			if ( m_ComSkin == null )
			{
				m_ComSkin = new PlayerComSkin(m_arBodyRenderList);
				if ( ComSkinColor != null )
				{
					m_ComSkin.SkinColor = ComSkinColor.CurSkinColor;
				}
			}

			return m_ComSkin;
		}
	}

	/// <summary>
	/// Goes through ComSkin, creating it on first use. Each rebuild path sets it again after
	/// attaching, so the colour reaches the newly attached renderers.
	/// </summary>
	public Color SkinColor
	{
		set
		{
			ComSkin.SkinColor = value;
		}
	}

	public List<GameObject>[] RenderGoList
	{
		get
		{
			return m_arBodyRenderList;
		}
	}

	/// <summary>
	/// Adds a ChildStyle component on first read if none has been added yet.
	/// </summary>
	public ChildStyle NewChildStyle
	{
		get
		{
			if(m_newChildStyle == null)
			{
				m_newChildStyle = cachedGameObject.AddComponent<ChildStyle>();
			}

			return m_newChildStyle;
		}
	}

	/// <summary>
	/// Each assignment recomputes visibility. For example, setting this to true while IsParentShow
	/// is false keeps the body hidden.
	/// </summary>
	public bool IsToShow
	{
		get { return m_bToShow; }
		set
		{
			m_bToShow = value;
			ShowRoleBody(IsNeedShow);
		}
	}
	
	public bool IsParentShow
	{
		get { return m_IsParentShow; }
		set
		{
			m_IsParentShow = value;
			ShowRoleBody(IsNeedShow);
		}
	}
	
	/// <summary>
	/// Reading ChildRoleBody here clones the skeleton if needed, so changing visibility before
	/// CreateChildPhysics already creates the bones.
	/// </summary>
	private void ShowRoleBody(bool isShow)
	{
		if(m_newChildStyle != null && m_newChildStyle.enabled != isShow)
		{
			m_newChildStyle.enabled = isShow;
		}
		UIUtils.SetActive(ChildRoleBody,isShow);
	}
	
	private bool IsNeedShow
	{
		get
		{
			return  IsToShow && IsParentShow;
		}
	}

	/// <summary>
	/// The first call adds the ChildStyle component; later calls call BeRemoved on the existing one
	/// before preparing it again. Preparation needs both the attributes and the bones; without them
	/// the style is left unprepared.
	/// </summary>
	public void SetChildStyleState(ChildStageState state, ChildStateType curType)
	{
		if (m_newChildStyle == null)
		{
			m_newChildStyle = cachedGameObject.AddComponent<ChildStyle>();
		}
		else
		{
			m_newChildStyle.BeRemoved();
		}
		if(null != m_ChildAttr && m_cChildBones != null)
			m_newChildStyle.PrepareChildStyle(state, curType,m_ChildAttr.IsBoy, m_cChildBones.gameObject);
	}

	public void ChangeChildStyleType(ChildStateType curType)
	{
		if (m_newChildStyle != null)
		{
			m_newChildStyle.ChangeChildStyleState(curType);
		}
	}

	/// <summary>
	/// Without a style component this does nothing, and onLoadFinished is not called here.
	/// </summary>
	public void AddStateEx(Dictionary<ChildStateType, List<IPlayAnimationInfo>> stateExDic, Callback onLoadFinished)
	{
		if (m_newChildStyle != null)
		{
			m_newChildStyle.AddStateExWithLoad(stateExDic, onLoadFinished);
		}
	}

	/// <summary>
	/// Returns false when there is no style component to remove states from.
	/// </summary>
	public bool RemoveStateEx(List<ChildStateType> removeStateList)
	{
		if (m_newChildStyle != null)
		{
			return m_newChildStyle.RemoveStateEx(removeStateList);
		}

		return false;
	}

	/// <summary>
	/// Arguments are evaluated left to right: reading ChildBodyTrans clones the skeleton and sets
	/// m_cChildBones before m_cChildBones.m_RootBone is read. The title is created after the pivot
	/// because it is parented under the pivot's PivotLookCamera.
	/// </summary>
	public IEnumerator CreateChildPhysics(bool bTitled)
	{
		PlayerPivot rolePivot = cachedGameObject.AddComponent<PlayerPivot>();
		m_ChildPivot = rolePivot;
		m_ChildPivot.AwakeEx(ChildBodyTrans, m_CurrentChildLayer, m_cChildBones.m_RootBone);

		if ( bTitled )
		{
			CreateTitle();
		}

		// Drives the inner coroutine by hand and yields null for each step, so each inner step
		// costs one frame and any value the inner step yields is dropped.
		IEnumerator itor = CreateBody();
		while ( itor.MoveNext() )
		{
			yield return null;
		}
	}

	/// <summary>
	/// Clones the shared title template. When the template has a ChildTitle and the pivot exists,
	/// it puts the clone on layer 9 at local height 1.59 under the pivot's look-camera transform,
	/// sets the name and refreshes the title. In every case the title's active state then follows
	/// PlayerSetting.ChildTitleOpen.
	/// </summary>
	private void CreateTitle()
	{
		// Title
		GameObject Title = (GameObject)Instantiate(CommonUI.ChildTitle.gameObject);
		ChildTitle cTitle = Title.GetComponent<ChildTitle>();
		if ( cTitle != null && ChildPivot != null)
		{
			m_NewChildTitle = cTitle;
			m_NewChildTitle.OwnChild = this;
			Title.layer = 9;
			this.mTempTrans = Title.transform;
			this.mTempTrans.parent = m_ChildPivot.PivotLookCamera;
			this.mTempTrans.localRotation = CommonUI.ChildTitle.transform.localRotation;
			this.mTempTrans.localPosition = new Vector3(0f, 1.59f, 0f);

			if ( null != ChildAttrData && null != m_NewChildTitle)
			{
				m_NewChildTitle.SetChildName( ChildAttrData.StrChildName, CommonLogicData.IsMainChild( ChildAttrData.ParentsID ) );
			}
			else
			{
				// At this point cTitle is non-null, so this branch is reached only when
				// ChildAttrData is null.
				Debug.Log( "Create Child Title Error: cTitle is null");
			}

			// 获得靠右的title
			if ( null != ChildAttrData )
			{
				RefreshPlayerTitle();
			}
		}
		UIUtils.SetActive(m_NewChildTitle,PlayerSetting.ChildTitleOpen);
	}
	
	public void RefreshShowTitle()
	{
		UIUtils.SetActive(m_NewChildTitle,PlayerSetting.ChildTitleOpen);
	}

	/// <summary>
	/// Full first build. It waits for the guard, makes one loader per slot from the equipped item
	/// IDs, filters them, loads and attaches them, applies the skin colour and scale, marks the
	/// body as created, starts any pending downloads and releases the guard.
	/// </summary>
	IEnumerator CreateBody()
	{
		// Retries once per frame until no other rebuild holds m_bHandling.
		while (!BeginHandling())
		{
			yield return null;
		}

		// Index 0 stays null because AddRoleBody skips values of 0 or less.
		ChildRoleLoader[] arrAttachLoader = new ChildRoleLoader[(int)ChildItemType.TypeMax];
		for (int i = 0; i < arrAttachLoader.Length; i++)
		{
			AddRoleBody((ChildItemType)i, ref arrAttachLoader);
		}

		// 过滤arrAttachLoader内容
		List<ChildRoleLoader> attachLoaderList = GetAttachRoleBodyLoaderList(arrAttachLoader);

		IEnumerator itor = LoadAttachRoleBody( attachLoaderList );
		while ( itor.MoveNext() )
		{
			yield return null;
		}

		ProcessBody(attachLoaderList, null);

		SkinColor = ComSkinColor.CurSkinColor;

		ChangeBodySize();

		m_bBodyCreated = true;

		// 开始异步下载
		StartDownLoadCloth();

		EndHandling();
	}


	/// <summary>
	/// Test-and-set on the guard. Unity coroutines all run on the main thread, so the check and the
	/// set cannot interleave.
	/// </summary>
	bool BeginHandling()
	{
		if (m_bHandling)
		{
			return false;
		}

		m_bHandling = true;

		return true;
	}

	void EndHandling()
	{
		m_bHandling = false;
	}

	/// <summary>
	/// Ignores slot values of 0 or less and any index outside both TypeMax and the array; otherwise
	/// stores the slot's current loader, which may be null.
	/// </summary>
	void AddRoleBody(ChildItemType childType, ref ChildRoleLoader[] attachList)
	{
		if ((int)childType <= 0)
		{
			return;
		}

		int index = (int)childType;
		if (index >= (int)ChildItemType.TypeMax)
		{
			return;
		}

		if ( index >= attachList.Length )
		{
			return;
		}

		ChildRoleLoader bodyLoader = GetCurrentBodyLoader(childType);
		attachList[(int)childType] = bodyLoader;
	}

	/// <summary>
	/// Looks up the slot's equipped item ID in the item table. If the ID is not found (including
	/// when the slot is empty), it uses the default boy or girl resource for the slot. The ".clh"
	/// extension is added to the name. Returns null when no name results.
	/// </summary>
	ChildRoleLoader GetCurrentBodyLoader(ChildItemType childType)
	{
		// 获取资源名称
		string strFileName = null;
		ChildRoleLoader ret = null;

		uint itemId = ChildAttrData.GetItemIDByType(childType);

		// 先直接查询
		CItemInfo info = StaticData.ItemDataMgr.GetByID(itemId);
		if (info == null)
		{
			strFileName = SystemSetting.GetInitChildEquipResStr(childType, m_ChildAttr.IsBoy);
		}
		else
		{
			strFileName = info.m_strAtlas;
		}


		if (!string.IsNullOrEmpty(strFileName))
		{
			ret = GetRoleBodyLoader(strFileName + ".clh", childType );
		}

		return ret;
	}
	
	/// <summary>
	/// The file name passed in must already end in ".clh"; every caller in this class appends it.
	/// </summary>
	ChildRoleLoader GetRoleBodyLoader(string strFileName, ChildItemType childType)
	{
		return ChildRoleLoader.GetChildBodyLoader(strFileName, childType);
	}

	List<ChildRoleLoader> GetAttachRoleBodyLoaderList(ChildRoleLoader[] tempLoaderList)
	{
		return GetAttachRoleBodyLoaderList(new List<ChildRoleLoader>(tempLoaderList));
	}

	/// <summary>
	/// For each non-null loader, any pending download for the same slot is released first. A
	/// network loader is parked in m_dicAsyncBodyLoader and replaced in the result by the local
	/// default. A local loader is kept only if its file exists, otherwise the default is used. A
	/// slot whose default is also missing is left out. Example: a hair loader with IsNetLoad set
	/// gives m_dicAsyncBodyLoader[Hair] = that loader and puts the default hair loader in the
	/// result.
	/// </summary>
	List<ChildRoleLoader> GetAttachRoleBodyLoaderList(List<ChildRoleLoader> tempLoaderList)
	{
		// 遍历
		List<ChildRoleLoader> tempAttachList = new List<ChildRoleLoader>();
		for (int i = 0; i < tempLoaderList.Count; i++)
		{
			if (tempLoaderList[i] == null)
			{
				continue;
			}

			ChildItemType clothType = tempLoaderList[i].ChildItemType;
			if (m_dicAsyncBodyLoader.ContainsKey(clothType))
			{
				m_dicAsyncBodyLoader[clothType].Release();
				m_dicAsyncBodyLoader.Remove(clothType);
			}
			
			// 如果是网络下载的
			if ( tempLoaderList[i].IsNetLoad )
			{
				m_dicAsyncBodyLoader.Add(clothType, tempLoaderList[i]);

				ChildRoleLoader defRoleLoader = GetDefaultRoleBodyLoader(clothType);
				if (defRoleLoader != null)
				{
					tempAttachList.Add(defRoleLoader);
				}
			}
			// 如果不是网络下载的
			else
			{
				// 客户端本地如果没有该资源则使用默认资源
				if (!CheckHasLocalRes(tempLoaderList[i].ResuceName))
				{
					ChildRoleLoader defRoleLoader = GetDefaultRoleBodyLoader(clothType);
					if (defRoleLoader != null)
					{
						tempAttachList.Add(defRoleLoader);
					}
				}
				else
				{
					tempAttachList.Add(tempLoaderList[i]);
				}
			}
		}

		return tempAttachList;
	}

	/// <summary>
	/// Returns null when the slot has no default name for this gender or the default .clh file is
	/// not present locally.
	/// </summary>
	ChildRoleLoader GetDefaultRoleBodyLoader( ChildItemType childClothType )
	{
		// 获取资源名称
		string strFileName = SystemSetting.GetInitChildEquipResStr( childClothType, m_ChildAttr.IsBoy);
		if ( string.IsNullOrEmpty(strFileName) ||
			 !CheckHasLocalRes(strFileName + ".clh") )
		{
			return null;
		}

		return ChildRoleLoader.GetChildBodyLoader(strFileName + ".clh", childClothType);
	}

	/// <summary>
	/// 检查本地是否有资源
	/// </summary>
	bool CheckHasLocalRes(string strFileName)
	{
		bool result = true;
		if ( !File.Exists(CommonValue.MaterialDir+strFileName) &&
			 !GlobalFunc.ExistInFile(CommonValue.InMaterialDir, strFileName))
		{
			result = false;
		}

		return result;
	}

	/// <summary>
	/// Runs each loader's LoadBodySync to completion, in list order, one frame per step. A null
	/// entry is only logged.
	/// </summary>
	IEnumerator LoadAttachRoleBody(List<ChildRoleLoader> attachList)
	{
		IEnumerator itor = null;

		for (int i = 0; i < attachList.Count; i++)
		{
			ChildRoleLoader bodyLoader = attachList[i];
			if ( null != bodyLoader )
			{
				itor = bodyLoader.LoadBodySync();
				while ( itor.MoveNext() )
				{
					yield return null;
				}
			}
			else
			{
				Debug.LogError("NewPlayer ProcessBody failed.RoleBodyLoader can not be null.");
			}
		}
	}

	/// <summary>
	/// First, each slot in releaseList is detached and released with nothing put in its place. Then
	/// each attach loader's slot is detached and its old loader released before the new one is
	/// attached and recorded. The order matters: ReleaseBodyLoader clears m_arBodyLoader for the
	/// slot, so the new loader must be stored after the release, or it would be released straight
	/// away.
	/// </summary>
	void ProcessBody(List<ChildRoleLoader> attachList, List<ChildItemType> releaseList)
	{
		// 新处理流程
		if (releaseList != null)
		{
			for ( int i = 0, icount = releaseList.Count; i < icount; ++i )
			{
				ChildItemType clothType = releaseList[i];
				DettachFromBone(clothType);
				ReleaseBodyLoader(clothType);
			}
		}

		if ( null != attachList )
		{
			for ( int i = 0, iCount = attachList.Count; i < iCount; ++i )
			{
				ChildRoleLoader bodyLoader = attachList[i];
				if ( null != bodyLoader )
				{
					// 1.退出后续资源
					DettachFromBone(bodyLoader.ChildItemType);

					// 2.释放资源
					ReleaseBodyLoader(bodyLoader.ChildItemType);

					// 3.挂载对应骨骼
					AttachToBone(bodyLoader);

					// 3x. 赋值m_arBodyLoader
					m_arBodyLoader[(int)bodyLoader.ChildItemType] = bodyLoader;
				}
				else
				{
					Debug.LogError("NewPlayer ProcessBody failed.RoleBodyLoader can not be null.");
				}
			}
		}
	}

	/// <summary>
	/// Acts only when a loader occupies the slot: it removes that slot's bone extras and forgets
	/// its particle effects.
	/// </summary>
	void DettachFromBone(ChildItemType clothType)
	{
		ChildRoleLoader bodyLoader = m_arBodyLoader[(int)clothType];
		if ( bodyLoader != null )
		{
			DettachExtraFromBone(clothType);

			m_dicClothParticleEffect[(int)clothType] = null;
		}
	}


	/// <summary>
	/// Destroys every material returned by each part's renderer, then clears the slot's render list
	/// and releases and forgets the slot's loader. The part GameObjects themselves are not
	/// destroyed here.
	/// </summary>
	void ReleaseBodyLoader(ChildItemType partType)
	{
		int index = (int)partType;
		
		if (index < m_arBodyRenderList.Length)
		{
			List<GameObject> renderList = m_arBodyRenderList[index];
			if(renderList != null)
			{
				for(int i = 0; i < renderList.Count; i++)
				{
					GameObject child = renderList[i];
					if(null != child && null != child.renderer)
					{
						Renderer sr = child.renderer;
						Material[] mats = sr.materials;
						foreach (var item in mats)
						{
							if (item != null)
							{
								Destroy(item);
							}
						}
					}
				}

				m_arBodyRenderList[index] = null;
			}
		}
		
		if (index < m_arBodyLoader.Length && m_arBodyLoader[index] != null)
		{
			m_arBodyLoader[index].Release();
			m_arBodyLoader[index] = null;
		}
	}

	/// <summary>
	/// 消除额外添加到骨骼上的附加部件
	/// </summary>
	/// <param name="itemType">附加部件对应的身体部件类型</param>
	void DettachExtraFromBone(ChildItemType itemType)
	{
		if (m_arBodyExtra == null)
		{
			return;
		}

		string[] filter = m_ExtraDic != null && m_ExtraDic.ContainsKey(itemType) ? m_ExtraDic[itemType] : null;
		string key = null;
		
		GameObject ownerExtra = null;
		
		for (int i = 0, icount = filter != null ? filter.Length : 0; i < icount; ++i)
		{
			key = filter[i];
			if (key == null)
			{
				continue;
			}
			
			ownerExtra = m_arBodyExtra.ContainsKey(key) ? m_arBodyExtra[key] : null;
			if (ownerExtra != null)
			{
				Destroy(ownerExtra);
			}
		}
	}

	/// <summary>
	/// The right-hand slot goes through the extras path and is split onto named bones; every other
	/// slot is bound to the skeleton as skinned meshes.
	/// </summary>
	void AttachToBone(ChildRoleLoader bodyLoader)
	{
		// 如果骨骼为空
		if ( null == m_cChildBones )
		{
			Debug.Log("Attach to Bone Error: ChildBone is null");
			return;
		}

		if ( null != bodyLoader )
		{
			string strName = bodyLoader.ResuceName;

			if (bodyLoader.ChildItemType == ChildItemType.ItemType_RightHand)
			{
				AttachExtraByDir(bodyLoader);
			}
			else
			{
				AttachBodyToBone(bodyLoader);
			}
		}
	}
	
	/// <summary>
	/// Removes the slot's old extras, then walks the loader's extra object from its last child to
	/// its first. Each child whose name starts with one of the slot's prefixes is detached and hung
	/// on the matching bone. Going backwards keeps the remaining indices valid while children are
	/// taken out. The emptied container is destroyed afterwards.
	/// </summary>
	void AttachExtraByDir (ChildRoleLoader bodyLoader)
	{
		ChildItemType itemType = bodyLoader.ChildItemType;
		DettachExtraFromBone(itemType);

		string name = null;
		string filter = null;

		Transform transChild = null;

		string[] searchFields = m_ExtraDic != null && m_ExtraDic.ContainsKey(itemType) ? m_ExtraDic[itemType] : null;

		GameObject newExtra = bodyLoader.GetExtraGameObject;

		// When there is no extra object the start index is -1, so the loop is skipped.
		for ( int idx = (newExtra != null ? newExtra.transform.childCount : 0) - 1; idx >= 0; --idx )
		{
			transChild = newExtra.transform.GetChild(idx);
			
			if (transChild == null)
			{
				continue;
			}
			
			name = transChild.name;
			if(string.IsNullOrEmpty(name))
			{
				continue;
			}
			
			for ( int i = searchFields.Length - 1; i >= 0; --i )
			{
				filter = searchFields[i];
				if ( string.IsNullOrEmpty(filter) || !name.StartsWith(filter) )
				{
					continue;
				}

				transChild.parent = null;
				
				// Example: a child named "brighthand_x" matches the prefix "brighthand_", so it
				// goes to GetBone("brighthand_") with that prefix's offsets and is stored under
				// the key "brighthand_".
				AttachExtraToBone(transChild.gameObject, m_cChildBones.GetBone(filter), 
				                  m_cChildBones.GetOffsetPos(filter), m_cChildBones.GetOffsetRot(filter), filter);
			}

		}
		if (newExtra != null)
		{
			Destroy(newExtra);
		}
	}

	/// <summary>
	/// Stores the extra under its key and loops its animation if it has one. It then parents the
	/// extra while the bone is moved to offsetPos with no rotation, sets its renderers, and parents
	/// it again while the bone is at offsetPos with offsetRot. Setting Transform.parent keeps the
	/// world pose, so the extra's local pose becomes its pose relative to the bone at that offset.
	/// Finally the bone's real position and rotation are restored, which carries the extra with it.
	/// </summary>
	void AttachExtraToBone(GameObject newExtra, Transform bone, Vector3 offsetPos, Vector3 offsetRot, string index)
	{
		if ( null == newExtra )
		{
			return;
		}

		mTempTrans = newExtra.transform;

		if (m_arBodyExtra == null)
		{
			m_arBodyExtra = new Dictionary<string, GameObject>();
		}

		if(m_arBodyExtra.ContainsKey(index) && m_arBodyExtra[index] != null)
		{
			Debug.LogWarning("NewChild.AttachExtraToBone m_arBodyExtra["+index+"] has not released, "+m_arBodyExtra[index]);
		}
		// Overwrites the entry even after the warning above, so any object still stored under this
		// key is no longer tracked.
		m_arBodyExtra[index] = newExtra;
		if(newExtra.animation != null)
		{
			newExtra.animation.wrapMode = WrapMode.Loop;
			newExtra.animation.Play();
		}

		if ( null != bone )
		{
			Vector3 oldPos = bone.position;
			Quaternion oldRot = bone.rotation;

			bone.position = offsetPos;
			bone.rotation = Quaternion.Euler( Vector3.zero );
			mTempTrans.parent = bone;
			
			CommonFunc.SetLayer(newExtra, m_CurrentChildLayer);
			
			// 根据当前Player状态设置LightProb
			SkinnedMeshRenderer [] renderList = newExtra.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			for ( int i = 0, iCount = renderList.Length; i < iCount; ++i )
			{
				SkinnedMeshRenderer sr = renderList[i];
				if ( null != sr )
				{
					sr.useLightProbes = m_bUseLightProb;
					sr.updateWhenOffscreen = true;			// 内挂的武器放重新设置一下
				}
				else
				{
					Debug.LogError("NewPlayer AttachExtraToBone failed.SkinnedMeshRenderer can not be null.");
				}
			}

			// 解决int挂在骨头上骨头方向错误导致物体摆放出错(主要是针对addresoiredragon)
			mTempTrans.parent = null;
			bone.position = offsetPos;
			bone.rotation = Quaternion.Euler(offsetRot);
			mTempTrans.parent = bone;
			
			bone.position = oldPos;
			bone.rotation = oldRot;
		}
		else
		{
			Debug.LogWarning("NewPlayer AttachExtraToBone,bone can not be null.");
		}
	}

	/// <summary>
	/// Takes the loader's bone-name lists, one string array per object that has a renderer, in
	/// order. Meshes with a SkinnedMeshRenderer are parented to the body root and their bones are
	/// looked up by name under it; renderers without a mesh are parked there inactive. Objects
	/// without a renderer go under the body child with the same name, if there is one.
	/// </summary>
	void AttachBodyToBone(ChildRoleLoader bodyLoader)
	{
		if (bodyLoader != null)
		{
			Quaternion zeroQuaternion = new Quaternion(0, 0, 0, 0);
			List<string[]> boneNameList = new List<string[]>();
			List<object> bones = bodyLoader.GetBoneNames;
			
			if (bones != null)
			{
				foreach(object t in bones)
				{
					if( t != null)
					{
						// Each non-null entry must be a StringHolder; any other type makes this
						// cast throw.
						StringHolder h = (StringHolder)t;
						boneNameList.Add(h.content); 
					}
				}
			}
			
			List<GameObject> renderList = bodyLoader.GetMainGameObject;
			m_arBodyRenderList[(int)bodyLoader.ChildItemType] = renderList;

			m_dicClothParticleEffect[(int)bodyLoader.ChildItemType] = bodyLoader.GetClothParticleEffect;

			int i = 0;
			for (int iRender = 0; iRender < renderList.Count; ++iRender)
			{
				GameObject child = renderList[iRender];
				if(child.renderer != null)
				{
					SkinnedMeshRenderer sr = child.renderer as SkinnedMeshRenderer;
					if(sr != null)
					{
						if(sr.sharedMesh != null)
						{
							//挂接到Bone
							mTempTrans = sr.transform;
							mTempTrans.parent = ChildBodyTrans;
							mTempTrans.localPosition = Vector3.zero;
							mTempTrans.rotation = zeroQuaternion;
							sr.updateWhenOffscreen = true;
							sr.useLightProbes = m_bUseLightProb;

							CommonFunc.SetLayer(child, m_CurrentChildLayer);
							// The counter i advances only for objects that have a renderer. For
							// example, in [A with renderer, B without, C with renderer], A uses
							// name list 0 and C uses name list 1. The renderer's bones are
							// replaced only if at least one name was found.
							if (i < boneNameList.Count && boneNameList[i] != null)
							{
								List<Transform> boneList = new List<Transform>();
								string[] searchFields = boneNameList[i];
								for ( int idx = 0, iCount = searchFields.Length; idx < iCount; ++idx )
								{
									Transform bone = ChildBodyTrans.Find( searchFields[idx] );
									if(bone != null)
									{
										boneList.Add(bone);
									}
								}
								
								if(boneList.Count > 0)
								{
									sr.bones = boneList.ToArray();
								}
							}
						}
						else
						{
							sr.transform.parent = ChildBodyTrans;
							sr.gameObject.SetActive(false);
						}
					}

					++i;
				}
				else
				{
					Transform targetTrans = ChildBodyTrans.Find(child.name);
					if( targetTrans != null)
					{
						mTempTrans = child.transform;
						mTempTrans.parent = targetTrans;
						mTempTrans.localPosition = Vector3.zero;
						mTempTrans.localRotation = Quaternion.Euler(Vector3.zero);
						mTempTrans.localScale = Vector3.one;
						
						CommonFunc.SetLayer(child, m_CurrentChildLayer);
					}
					else
					{
						string name = child.name;
						SkinnedMeshRenderer [] renderList2 = child.GetComponentsInChildren<SkinnedMeshRenderer>(true);
						for ( int idx = 0, iCount = renderList2.Length; idx < iCount; ++idx )
						{
							SkinnedMeshRenderer sr = renderList2[idx];
							if ( null != sr )
							{
								sr.useLightProbes = m_bUseLightProb;
								sr.updateWhenOffscreen = true;			// 内挂的武器放重新设置一下
							}
							else
							{
								Debug.LogError("NewPlayer AttachExtraToBone failed.SkinnedMeshRenderer can not be null.");
							}
						}
					}
				}
			}
		}
	}


	/// <summary>
	/// Sets the root scale to one whatever the attribute values are; the attribute is only checked
	/// to log when it is null.
	/// </summary>
	void ChangeBodySize()
	{
		// 调节体型大小
		if (m_ChildAttr != null)
		{
			Vector3 theScale = new Vector3(1, 1, 1);
			cachedTransform.localScale = theScale;
		}
		else
		{
			Debug.Log("Change Body Size Error: RoleAttr is null");
		}
	}

	/// <summary>
	/// Always records the target layer, so parts attached later use it. Once the body has been
	/// built, it also passes both layers to CommonFunc.SetLayer for the whole object tree.
	/// </summary>
	public void ChangeCurrentLayer(GameLayer targetLayer, GameLayer srcLayer)
	{
		m_CurrentChildLayer = targetLayer;

		if (!m_bBodyCreated)
		{
			return;
		}

		// 设置Body的Layer
		CommonFunc.SetLayer(cachedGameObject, m_CurrentChildLayer, true, srcLayer);
	}

	/// <summary>
	/// Copies the pending loaders into a list before starting them. The completion callback removes
	/// entries from m_dicAsyncBodyLoader, and changing a Dictionary while a foreach runs over it
	/// throws.
	/// </summary>
	void StartDownLoadCloth()
	{
		if (m_dicAsyncBodyLoader.Count > 0)
		{
			List<ChildRoleLoader> loaderList = new List<ChildRoleLoader>();

			foreach (KeyValuePair<ChildItemType, ChildRoleLoader> itor in m_dicAsyncBodyLoader)
			{
				loaderList.Add(itor.Value);
			}

			for (int i = 0; i < loaderList.Count; i++)
			{
				if (loaderList[i] != null)
				{
					loaderList[i].LoadBodyAsync(OnLoadRoleBodyFinish);
				}
				else
				{
					Debug.Log("NewPlayer StartDownLoadCloth, RoleBodyLoader is null.");
				}
			}

			loaderList.Clear();

		}
	}

	/// <summary>
	/// On success, the downloaded part replaces the default shown in its slot. The entry is removed
	/// on both success and failure. When no downloads remain, DOWNROLERES_END is broadcast with
	/// this child's ID. If a later swap already released this slot's entry, Remove returns false
	/// and only a log follows.
	/// </summary>
	void OnLoadRoleBodyFinish(ChildRoleLoader roleBodyLoader, bool isLoadSuc)
	{
		if (isLoadSuc)
		{
			ChangeNetCloth(roleBodyLoader);
		}

		// 成功和失败都有可能出三个文件夹的同类服装
		bool bRemove = m_dicAsyncBodyLoader.Remove(roleBodyLoader.ChildItemType);
		if (!bRemove)
		{
			Debug.Log("NewPlayer OnLoadRoleBodyFinish, Remove key Error, Check it");
		}

		if (m_dicAsyncBodyLoader.Count == 0)
		{
			Messenger<object>.Broadcast( "DOWNROLERES_END", m_ChildAttr.ChildID);
		}
	}

	/// <summary>
	/// There is no LoadAttachRoleBody step here; the loader arrives from the download callback and
	/// is attached directly.
	/// </summary>
	void ChangeNetCloth(ChildRoleLoader bodyLoader)
	{
		ProcessBody(new List<ChildRoleLoader>(){bodyLoader}, null);
		
		SkinColor = ComSkinColor.CurSkinColor;
	}


	/// <summary>
	/// 创建UIChild的RT相机
	/// </summary>
	/// <param name="topLeft"></param>
	/// <param name="bottomRight"></param>
	/// <param name="ca"></param>
	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca)
	{
		// Uses the default camera level, the Player_UI layer and a 15 degree field of view.
		CreateUIRoleCamera( topLeft, bottomRight, ca, new CameraLevel(CameraLevel.Default), GameLayer.Player_UI, 15f);
	}

	/// <summary>
	/// Runs only while no UI camera exists. The camera is parented under this object, clears
	/// nothing, uses the reference camera's depth and renders only the target layer. Its viewport
	/// is built from the screen projection of the two corners. Example: on a 1000x800 screen,
	/// topLeft at (100,600) and bottomRight at (300,200) give rect x 0.1, y 0.25, width 0.2, height
	/// 0.5. The child is then moved to that layer and given a directional light that lights only
	/// that layer.
	/// </summary>
	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, CameraLevel camLevel, GameLayer targetLayer, float fieldOfView)
	{
		if (m_UIChildCamera == null)
		{
			if ( ca == null )
			{
				// Falls back to the main camera when no reference camera is given.
				ca = Camera.main;
			}

			m_UIChildCamera = new GameObject("UIChildCamera");

			// 设置位置和旋转
			mTempTrans = m_UIChildCamera.transform;
			Quaternion cameraRot = mTempTrans.localRotation;
			cameraRot.eulerAngles = new Vector3( 172.5f, 0f, 180f );
			mTempTrans.parent = cachedTransform;
			mTempTrans.localPosition = DEFAULT_CAMERA_POS;
			mTempTrans.localRotation = cameraRot;
			mTempTrans.localScale = Vector3.zero;

			// 添加相机
			Camera cm = m_UIChildCamera.AddComponent<Camera>();
			cm.clearFlags = CameraClearFlags.Nothing;
			cm.depth = ca.depth;
			// Shifts one bit to the layer's index, so the camera renders that single layer.
			cm.cullingMask = 1 << (int)targetLayer;
			cm.fieldOfView = fieldOfView;

			cm.nearClipPlane = camLevel.Level.x;
			cm.farClipPlane = camLevel.Level.y;

			//计算层级位置
			Vector3 lefttUp = ca.WorldToScreenPoint(topLeft);
			Vector3 rightDown = ca.WorldToScreenPoint(bottomRight);
			Rect newRect = new Rect(lefttUp.x / Screen.width, rightDown.y / Screen.height,
			                          (rightDown.x - lefttUp.x) / Screen.width, (lefttUp.y - rightDown.y) / Screen.height);

			if ( newRect != cm.rect )
			{
				cm.rect = newRect;
			}

			ChangeCurrentLayer(targetLayer, m_CurrentChildLayer);

			// UIChild光照
			GameObject LightObj = new GameObject( "Player_UI_LIGHT" );

			Light lightComponent = LightObj.AddComponent<Light>();
			lightComponent.type = LightType.Directional;
			lightComponent.color = Color.white;
			lightComponent.intensity = 0.35f;
			lightComponent.renderMode = LightRenderMode.ForcePixel;
			lightComponent.cullingMask = 1 << (int)targetLayer;
			mTempTrans = lightComponent.transform;
			mTempTrans.parent = m_UIChildCamera.transform;
			mTempTrans.localRotation = Quaternion.Euler( 13.7f, 327.7f, 334.3f );

			
		}
	}

	/// <summary>
	/// The light is a child of the camera object, so destroying the camera object destroys the
	/// light too; the child then goes back to the Player layer.
	/// </summary>
	public void DestroyUIRoleCamera()
	{
		if (m_UIChildCamera != null)
		{
			Destroy(m_UIChildCamera);
			m_UIChildCamera = null;
			ChangeCurrentLayer(GameLayer.Player, m_CurrentChildLayer);
		}
	}
	

	/// <summary>
	/// 同步换装，换装后会自动更改身体颜色
	/// </summary>
	/// <param name="itemID"></param>
	/// <param name="partType"></param>
	/// <param name="partResName"></param>
	/// <param name="bShowLoading"></param>
	public void ReplaceBodyPartSync(uint itemID, ChildItemType partType, string partResName, bool bShowLoading)
	{
		StartCoroutine(LoadBodyPartAsync( itemID, partType, partResName, bShowLoading ));
	}


	/// <summary>
	/// 同步裸000换装
	/// </summary>
	/// <param name="partType"></param>
	/// <param name="bShowLoading"></param>
	public void RevertBodyPartSync(ChildItemType partType, bool bShowLoading)
	{
		StartCoroutine(UnloadBodyPartAsync( partType, bShowLoading ));
	}

	/// <summary>
	/// The skin slot loads no model: the item ID becomes the skin ID and only the colour changes.
	/// </summary>
	public IEnumerator LoadBodyPartAsync(uint itemID, ChildItemType partType, string partResName, bool bShowLoading)
	{
		if( partType == ChildItemType.ItemType_Skin)
		{
			_ChangeSkinByItem(itemID);
		}
		else
		{
			IEnumerator itor = _LoadBodyPartAsync(partType, partResName,bShowLoading);
			while ( itor.MoveNext() )
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// The loading overlay is shown before waiting for the guard. Nothing is done when the slot
	/// already holds the same resource. Otherwise the new loader goes through ProcessLoader and the
	/// filter, and it is loaded and attached only if something is left to attach or to release.
	/// StartDownLoadCloth then starts any network part that the filter parked.
	/// </summary>
	IEnumerator _LoadBodyPartAsync(ChildItemType partType, string partResName, bool bShowLoading)
	{
		if (bShowLoading)
		{
			LoadingMgr.ShowLoading(true);
		}

		while (!BeginHandling())
		{
			yield return null;
		}

		ChildRoleLoader gtBodyLoader = GetRoleBodyLoader(partResName, partType);
		if ( null != gtBodyLoader )
		{
			if(LoaderNeedProc(gtBodyLoader))
			{
				// 处理逻辑
				List<ChildItemType> releaseTypeList = new List<ChildItemType>();
				List<ChildRoleLoader> attachLoaderList = new List<ChildRoleLoader>();
				attachLoaderList.Add(gtBodyLoader);
				// ProcessLoader leaves one loader per slot in the list; it never adds entries to
				// releaseTypeList.
				ProcessLoader(ref attachLoaderList, ref releaseTypeList);

				attachLoaderList = GetAttachRoleBodyLoaderList(attachLoaderList);

				// releaseTypeList is still empty here, so the rebuild runs only when the filter
				// left a loader to attach.
				if(attachLoaderList.Count != 0 || CheckHasBodyChange(releaseTypeList))
				{
					// 释放下载列表
					ReleaseAsyncBodyLoader(releaseTypeList);

					// 载入新部件
					IEnumerator itor = LoadAttachRoleBody (attachLoaderList);
					while (itor.MoveNext ())
					{
						yield return null;
					}

					ProcessBody (attachLoaderList, releaseTypeList);

					SkinColor = ComSkinColor.CurSkinColor;
				}
				// 点击退出后，释放下载列表，否则下载列表再也不会回收代码修正
				StartDownLoadCloth();
			}
		}
		else
		{
			Debug.LogError("NewPlayer _LoadBodyPartAsync ,RoleBodyLoader can not be null. name: " + partResName + " ,type: " + partType);
		}
 		
		EndHandling();

		if (bShowLoading)
		{
			LoadingMgr.ShowLoading(false);
		}
	}

	void ReleaseAsyncBodyLoader(List<ChildItemType> clothTypeList)
	{
		for(int i = 0; i < clothTypeList.Count; i++)
		{
			ReleaseAsyncBodyLoader(clothTypeList[i]);
		}
	}

	/// <summary>
	/// Releases and forgets a pending download for the slot, so its completion callback no longer
	/// finds it in the dictionary.
	/// </summary>
	void ReleaseAsyncBodyLoader(ChildItemType clothTypeList)
	{
		// 如果还在下载列表里,这种情况很少见
		if (m_dicAsyncBodyLoader.ContainsKey(clothTypeList))
		{
			m_dicAsyncBodyLoader[clothTypeList].Release();
			m_dicAsyncBodyLoader.Remove(clothTypeList);
		}
	}
	
	/// <summary>
	/// 释放下载的部件
	/// </summary>
	public void ReleaseLoadingBodyLoader()
	{
		foreach (KeyValuePair<ChildItemType, ChildRoleLoader> item in m_dicAsyncBodyLoader)
		{
			if (item.Value != null)
			{
				item.Value.Release();
			}
		}
		
		m_dicAsyncBodyLoader.Clear();
	}
	
	/// <summary>
	/// Builds a slot-to-loader map from attachList, where a later entry for the same slot replaces
	/// an earlier one. loaderArray is freshly allocated and every entry is null, so its loop
	/// changes nothing. The result is attachList with duplicates and nulls removed, and releaseList
	/// unchanged.
	/// </summary>
	void ProcessLoader(ref List<ChildRoleLoader> attachList, ref List<ChildItemType> releaseList)
	{
		// 新处理流程
		ChildRoleLoader[] loaderArray = new ChildRoleLoader[(int)ChildItemType.TypeMax];
		if (loaderArray == null)
		{
			return;
		}

		if (attachList == null)
		{
			attachList = new List<ChildRoleLoader>();
		}

		// 初始化matchDst
		Dictionary<ChildItemType, ChildRoleLoader> matchDst = new Dictionary<ChildItemType, ChildRoleLoader>();
		for (int i = 0; i < attachList.Count; i++)
		{
			if (attachList[i] == null)
			{
				continue;
			}
			matchDst[attachList[i].ChildItemType] = attachList[i];
		}
		
		ChildItemType clothType = ChildItemType.TypeMax;
		for (int i = 0; i < loaderArray.Length; i++ )
		{
			if ( loaderArray[i] == null )
			{
				continue;
			}
			
			clothType = loaderArray[i].ChildItemType;
			if ( releaseList.Contains(clothType) )
			{
				releaseList.Remove(clothType);
			}
			
			matchDst[clothType] = loaderArray[i];
		}
		
		// 转换回来
		attachList = new List<ChildRoleLoader>(matchDst.Values);
	}

	/// <summary>
	/// For the skin slot, skin ID 0 is set instead of unloading a model.
	/// </summary>
	public IEnumerator UnloadBodyPartAsync(ChildItemType clothType, bool bShowLoading)
	{
		if ( clothType == ChildItemType.ItemType_Skin )
		{
			_ChangeSkinByItem(0);
		}
		else
		{
			IEnumerator itor = _UnloadBodyPartAsync(clothType, bShowLoading);
			while ( itor.MoveNext() )
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// Acts only when the slot currently holds a loader. If a local default exists and differs from
	/// the current part, the default is attached; if no default exists, the slot is released with
	/// nothing in its place. Example: a hat slot with no default file gives releaseTypeList =
	/// [Hat]; CheckHasBodyChange returns true and ProcessBody detaches and releases the hat.
	/// </summary>
	IEnumerator _UnloadBodyPartAsync(ChildItemType clothType, bool bShowLoading)
	{
		if (bShowLoading)
		{
			LoadingMgr.ShowLoading(true);
		}

		while (!BeginHandling())
		{
			yield return null;
		}
		
		ChildRoleLoader bodyLoader = m_arBodyLoader[(int)clothType];
		if ( bodyLoader != null )
		{
			List<ChildItemType> releaseTypeList = new List<ChildItemType>();
			ChildRoleLoader[] arrAttachLoader = new ChildRoleLoader[(int)ChildItemType.TypeMax];
			ChildRoleLoader newLoader = GetDefaultRoleBodyLoader( clothType );
			if ( newLoader != null )
			{
				if(LoaderNeedProc(newLoader))
				{
					int index = (int)clothType;
					if ( index <= arrAttachLoader.Length )
					{
						arrAttachLoader[index] = newLoader;
					}
				}
			}
			else
			{
				releaseTypeList.Add(clothType);
			}

			// Drops any download still pending for this slot, so it cannot overwrite the reverted
			// part later.
			ReleaseAsyncBodyLoader(clothType);

			List<ChildRoleLoader> attachLoaderList = GetAttachRoleBodyLoaderList(arrAttachLoader);

			if(attachLoaderList.Count != 0 || CheckHasBodyChange(releaseTypeList))
			{
				// 载入新部件
				IEnumerator itor = LoadAttachRoleBody (attachLoaderList);
				while (itor.MoveNext ())
				{
					yield return null;
				}

				ProcessBody (attachLoaderList, releaseTypeList);

				// 设置颜色
				SkinColor = ComSkinColor.CurSkinColor;
			}

			// 点击退出后，释放下载列表，否则下载列表再也不会回收代码修正
			StartDownLoadCloth();
		}
 		
		EndHandling();

		if (bShowLoading)
		{
			LoadingMgr.ShowLoading(false);
		}
	}

	/// <summary>
	/// Returns false only when the slot already holds a loader with the same resource name; this
	/// skips needless reloads.
	/// </summary>
	bool LoaderNeedProc(ChildRoleLoader bodyLoader)
	{
		int indx = (int)bodyLoader.ChildItemType;
		if (indx < m_arBodyLoader.Length && 
		    m_arBodyLoader[indx] != null && 
		    bodyLoader != null && 
		    m_arBodyLoader[indx].ResuceName == bodyLoader.ResuceName)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// True when at least one slot to be released currently has a loader attached.
	/// </summary>
	bool CheckHasBodyChange(List<ChildItemType> releaseTypeList)
	{
		bool bHasChange = false;
		if (releaseTypeList != null)
		{
			for (int i = 0; i < releaseTypeList.Count; i++)
			{
				if (m_arBodyLoader[(int)releaseTypeList[i]] != null)
				{
					bHasChange = true;
					break;
				}
			}
		}
		
		return bHasChange;
	}

	/// <summary>
	/// 更换装备会更新模型
	/// </summary>
	/// <param name="oldEquip"></param>
	/// <param name="newEquip"></param>
	/// <param name="newType"></param>
	void UpdateBody(CEquipItem oldEquip, CEquipItem newEquip, ChildItemType newType)
	{
		// 装备
		if (newEquip != null && newEquip.IsEquiped)
		{
			string strFilename = newEquip.ItemInfo.m_strAtlas + ".clh";
			ReplaceBodyPartSync(newEquip.ItemInfo.m_nType, newType, strFilename, false);
		}
	}

	/// <summary>
	/// 道具类型
	/// </summary>
	/// <param name="oldEquip"></param>
	/// <param name="newEquip"></param>
	void UpdateBodyOther(CEquipItem oldEquip, CEquipItem newEquip)
	{
		if ( newEquip != null )
		{
			ChildItemType newType = (ChildItemType)newEquip.GetClothPos();
			// 替换装备
			UpdateBody(oldEquip, newEquip, newType);
		}
		else if (oldEquip != null)
		{
			RevertBodyPartSync((ChildItemType)oldEquip.GetClothPos(),false);
		}
	}

	/// <summary>
	/// 通过物品修改皮肤颜色
	/// </summary>
	/// <param name="itemType"></param>
	void _ChangeSkinByItem(uint itemType)
	{
		ComSkinColor.CurSkinID = itemType;
		SkinColor = ComSkinColor.CurSkinColor;
	}

	/// <summary>
	/// 异步变回裸装
	/// </summary>
	public IEnumerator RevertBodyAsync(bool bShowLoading)
	{
		if (bShowLoading)
		{
			LoadingMgr.ShowLoading(true);
		}

		while (!BeginHandling())
		{
			yield return null;
		}
		
		for (int i = 0; i < (int)ChildItemType.TypeMax; i++)
		{
 			ReleaseAsyncBodyLoader((ChildItemType)i);
		}

		List<ChildItemType> releaseTypeList = new List<ChildItemType>();
		List<ChildRoleLoader> attachLoaderList = new List<ChildRoleLoader>();
		// Visits each integer value from ItemType_Hair up to TypeMax minus one.
		for ( ChildItemType clothType = ChildItemType.ItemType_Hair; (byte)clothType < (byte)ChildItemType.TypeMax; clothType += 1)
		{
			if ( clothType == ChildItemType.ItemType_Skin )
			{
				_ChangeSkinByItem(0);
			}
			else
			{
		        ChildRoleLoader bodyLoader = GetCurrentBodyLoader(clothType);
				// 增加绕过机制
				if ( bodyLoader != null )
				{
					if ( LoaderNeedProc(bodyLoader) )
					{
						attachLoaderList.Add(bodyLoader);
					}
				}
				else
				{
					releaseTypeList.Add(clothType);
				}
			}
		}
		
		attachLoaderList = GetAttachRoleBodyLoaderList(attachLoaderList);

		if(attachLoaderList.Count != 0 || CheckHasBodyChange(releaseTypeList))
		{
			// 释放下载列表
			ReleaseAsyncBodyLoader(releaseTypeList);

			// 载入新部件
			IEnumerator itor = LoadAttachRoleBody (attachLoaderList);
			while (itor.MoveNext ())
			{
				yield return null;
			}

			ProcessBody (attachLoaderList, releaseTypeList);
			
			SkinColor = ComSkinColor.CurSkinColor;
		}

		EndHandling();

		if (bShowLoading)
		{
			LoadingMgr.ShowLoading(false);
		}
	}

	public void RevertBodySync(bool bShowLoading)
	{
		StartCoroutine(RevertBodyAsync(bShowLoading));
	}

	/// <summary>
	/// Coroutines are stopped first so no rebuild resumes halfway. Destroy only takes effect at the
	/// end of the frame, so the release loop that follows still works on live objects.
	/// </summary>
	public void DestroyChildObj()
	{
		StopAllCoroutines();

		if(m_newChildStyle != null)
		{
			m_newChildStyle.BeRemoved();
		}
		m_newChildStyle = null;

		ReleaseLoadingBodyLoader();

		Destroy(gameObject);
		for (int i = 0; i < (int)ChildItemType.TypeMax; i++)
		{
			ReleaseBodyLoader((ChildItemType)i);
			ReleaseAsyncBodyLoader((ChildItemType)i);
		}
	}

	/// <summary>
	/// Returns 0 when no attributes are set, so messages for a real child ID do not match.
	/// </summary>
	uint ChildId
	{
		get
		{
			return null == ChildAttrData ? 0 : ChildAttrData.ChildID;
		}
	}

	/// <summary>
	/// Registers handlers for attribute sync, dress-up results, rename results and title equip
	/// results.
	/// </summary>
	void Start()
	{
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynChildAttrInfo, OnSynChildAttrInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildDressUpRes, OnChildDressUpRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeChildNameRes, OnChangeChildNameRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildEquipTitleRes, OnChildEuqipTitle);
	}

	/// <summary>
	/// Updates the overhead name and its position; without attributes it only logs a warning.
	/// </summary>
	void RefreshChildName()
	{
		if ( null == ChildAttrData )
		{
			Debug.LogWarning("NewChild.RefreshChildName ChildAttrData should null be null");
			return;
		}
		// 头顶标题
		if ( null != m_NewChildTitle )
		{
			m_NewChildTitle.SetChildName( ChildAttrData.StrChildName, CommonLogicData.IsMainChild( ChildAttrData.ParentsID ) );
			m_NewChildTitle.RefreshPos_TransformTitle();
		}
	}

	/// <summary>
	/// Runs the base cleanup, then removes this child from ChildManager.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		ChildManager.RemoveChildFromManager(this);
	}

	/// <summary>
	/// Ignores messages meant for other child IDs. For type 1, RefreshChild compares the new
	/// attributes with ChildAttrData, so it must run before ChildAttrData.Refresh; otherwise the
	/// comparison would find no change. Types 3 and 4 use the data after it has been updated.
	/// </summary>
	void OnSynChildAttrInfo( GameMsgBase Msg )
	{
		GameMsg_S2C_SynChildAttrInfo msg = Msg as GameMsg_S2C_SynChildAttrInfo;
		if ( null == msg || null == ChildAttrData)
		{
			return;
		}

		if ( msg.ChildID != ChildId )
		{
			return;
		}

		//里面最好都与ChildAttrData无关，否则RefreshChild(msg.m_RefreshAttr)中不需要更新的部件与ChildAttrData中的比较相同，不会重新刷新
		if ( msg.m_SynType == 1 )
		{
			RefreshChild(msg.m_RefreshAttr);
		}

		ChildAttrData.Refresh(msg.m_RefreshAttr);

		if( msg.m_SynType == 3 )
		{
			RefreshChildName();
		}

		if ( msg.m_SynType == 4 )
		{
			RefreshPlayerTitle();
		}

	}

	/// <summary>
	/// Applies the new name only when the result code is 0 and the message's ID is this child's.
	/// </summary>
	void OnChangeChildNameRes(GameMsgBase Msg)
	{
		GameMsg_S2C_ChangeChildNameRes msg = Msg as GameMsg_S2C_ChangeChildNameRes;
		if ( null == msg || null == ChildAttrData)
		{
			return;
		}

		if(msg.m_requestRes == 0 && msg.m_ChildID == ChildId)
		{
			ChildAttrData.StrChildName = msg.m_strChildName;
			RefreshChildName();
		}
	}

	/// <summary>
	///  刷新该对象
	/// </summary>
	/// <param name="refreshAttr"></param>
	public void RefreshChild(ChildAttr refreshAttr)
	{
		if ( null != refreshAttr )
		{
			Dictionary<ChildItemType, uint> curClothDic = ChildAttrData.CurBodyClothDic;
			Dictionary<ChildItemType, uint> refreshClothDic = refreshAttr.CurBodyClothDic;
			
			uint curItemID = 0;
			uint refreshItemID = 0;
			
			// 循环
			for (ChildItemType clothType = ChildItemType.ItemType_Hair; (byte)clothType < (byte)ChildItemType.TypeMax; clothType += 1)
			{
				curItemID = curClothDic != null && curClothDic.ContainsKey(clothType) ? curClothDic[clothType] : 0;
				refreshItemID = refreshClothDic != null && refreshClothDic.ContainsKey(clothType) ? refreshClothDic[clothType] : 0;
				
				if(refreshItemID == curItemID)
				{
					continue;
				}

				if(refreshItemID == 0)
				{
					StartCoroutine(UnloadBodyPartAsync(clothType, true));
				}
				else
				{
					CItemInfo refreshInfo = StaticData.ItemDataMgr.GetByID(refreshItemID);
					ReplaceBodyPartSync(refreshInfo.m_nType, (ChildItemType)refreshInfo.GetChildType(), refreshInfo.m_strAtlas+ ".clh", false);
				}
			}

			ChildAttrData.Refresh(refreshAttr);
		}
	}

	/// <summary>
	/// Ignores failed results; for each entry whose ID matches this child, it applies that entry's
	/// clothing changes.
	/// </summary>
	void OnChildDressUpRes(GameMsgBase Msg)
	{
		GameMsg_S2C_ChildDressUpRes msg = Msg as GameMsg_S2C_ChildDressUpRes;
		if ( null == msg )
		{
			return;
		}

		if ( msg.m_requestRes != 0 )
		{
			return;
		}

		List<ChildAttr> changeAttrList = msg.m_RefreshAttr;
		if ( null != changeAttrList )
		{
			for ( int i = 0, iCount = changeAttrList.Count; i < iCount; ++i )
			{
				if ( changeAttrList[i].ChildID == ChildAttrData.ChildID )
				{
					RefreshChild(changeAttrList[i]);
				}
			}
		}
	}

	/// <summary>
	/// On a successful result, refreshes the overhead title from the current attributes.
	/// </summary>
	void OnChildEuqipTitle(GameMsgBase Msg)
	{
		GameMSG_S2C_ChildEquipTitleRes msg = Msg as GameMSG_S2C_ChildEquipTitleRes;
		if(null == msg || msg.m_ResType != 0)
		{
			return;
		}

		RefreshPlayerTitle();
	}

	/// <summary>
	/// Needs both a title and attributes; passes the attributes' current title to the overhead
	/// display.
	/// </summary>
	public void RefreshPlayerTitle()
	{
		// 头顶标题
		if ( null != m_NewChildTitle && null != m_ChildAttr)
		{
			m_NewChildTitle.SetClothEffectTransformTitle(m_ChildAttr.CurTitle);
		}
	}
}
