/*
 * Holds one character's logic data (attributes, items, genes) and builds its scene objects from
 * that data. InitLogic or CopyLogic fills the data. CreatePhysics then adds the pivot, body,
 * collider and rigidbody, rebuilds clothes, cloth effects, gene effects and vehicle, marks the
 * body created and attaches the style. Body parts, cloth effects and gene effects sit in
 * dictionaries keyed by slot or gene id, and every load removes the old entry first, so a key owns
 * at most one object. UI cameras move the character onto a layer only they see, and destroying
 * them moves it back to Player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;

/// <summary>
/// 场景中的一个角色：属性、物品、基因、表现方式和移动。
/// 身体、服饰部位、服饰光效、基因特效、坐骑和界面相机都是角色下的子物体（美术资源为空白占位）。
/// 由PlayerManager创建。
/// </summary>
public class PlayerBase : MonoBehaviour
{
	/// <summary>
	/// Local offset of the UI role camera; the camera is turned 180° about y, so it looks back
	/// toward the character's origin.
	/// </summary>
	public static readonly Vector3 DEFAULT_CAMERA_POS = new Vector3(0f, 1.0f, 4.65f);
	/// <summary>
	/// Closer and higher than the role camera, so only the face fills the view.
	/// </summary>
	private static readonly Vector3 DEFAULT_FACE_CAMERA_POS = new Vector3(0f, 1.55f, 1.2f);

	private PlayerAttr m_RoleAttr = null;
	private PlayerItem m_RoleItem = null;
	private PlayerGene m_RoleGene = null;
	private PlayerStyle m_RoleStyle = null;
	/// <summary>
	/// Stays None until set; CreatePhysics creates the style from this value if none exists yet.
	/// </summary>
	private PlayerStyleType m_CurrentStyle = PlayerStyleType.None;
	private PlayerTitleBase m_RoleTitle = null;
	private PlayerPivot m_RolePivot = null;

	private GameObject m_RoleBody = null;
	private GameObject m_Vehicle = null;
	private GameObject m_TransformBody = null;
	private GameObject m_UIRoleCamera = null;
	private GameObject m_UIFaceCamera = null;
	private GameObject m_UICoupleFaceCamera = null;

	/// <summary>
	/// One part object per cloth slot, as a child of the body; SetBodyPart and RemoveBodyPart keep
	/// this in step with the scene.
	/// </summary>
	private Dictionary<ItemCloth_Type, GameObject> m_BodyParts = new Dictionary<ItemCloth_Type, GameObject>();
	/// <summary>
	/// Cloth effects per slot; removing a slot's part also removes its effect.
	/// </summary>
	private Dictionary<ItemCloth_Type, GameObject> m_ClothEffects = new Dictionary<ItemCloth_Type, GameObject>();
	private Dictionary<ushort, GameObject> m_GeneEffects = new Dictionary<ushort, GameObject>();

	private PlayerMoveType m_PlayerMoveType = PlayerMoveType.Walk;
	private GameLayer m_CurrentLayer = GameLayer.Player;
	/// <summary>
	/// Set only at the end of CreatePhysics. Until then the style is not attached or updated, and
	/// layer changes are only recorded.
	/// </summary>
	private bool m_BodyCreated = false;
	private bool m_IsToShow = true;
	/// <summary>
	/// Remembered so that gene effects created later start with the same visibility.
	/// </summary>
	private bool m_ShowExtraSpEffect = true;
	/// <summary>
	/// Also applied to every part created afterwards.
	/// </summary>
	private bool m_UseLightProb = true;

	/// <summary>
	/// 人多时只显示默认形象
	/// </summary>
	public bool IsShowDefault = false;

	/// <summary>
	/// 是否保留默认形象以便切换
	/// </summary>
	public bool NeedCacheDefault = false;

	/// <summary>
	/// 本地创建的角色，不接收服务器的同步
	/// </summary>
	public bool IgnoreSync = false;

	private Transform mTrans = null;
	private GameObject mGo = null;

	/// <summary>
	/// 按简要属性建立角色的属性、物品和基因
	/// </summary>
	public void InitLogic(BriefAttr briefAttr, NetReadBuffer itemBuf, NetReadBuffer geneBuf)
	{
		m_RoleAttr = new PlayerAttr(briefAttr);
		m_RoleItem = new PlayerItem();
		// Decoded into fresh objects, so a second InitLogic replaces the earlier data.
		m_RoleItem.DoDecode(itemBuf);
		m_RoleGene = new PlayerGene();
		m_RoleGene.DoDecode(geneBuf);
	}

	/// <summary>
	/// 复制另一个角色的属性、物品和基因（共用同一份物品和基因）
	/// </summary>
	public void CopyLogic(PlayerBase srcPlayer)
	{
		// All three objects are shared by reference, so changes through either player show in
		// both. The body, style and cameras are not copied, so the copy still needs CreatePhysics.
		m_RoleAttr = srcPlayer.m_RoleAttr;
		m_RoleItem = srcPlayer.m_RoleItem;
		m_RoleGene = srcPlayer.m_RoleGene;
		m_PlayerMoveType = srcPlayer.m_PlayerMoveType;
	}

	public Transform cachedTransform
	{
		get
		{
			if (mTrans == null)
			{
				mTrans = transform;
			}
			return mTrans;
		}
	}

	public GameObject cachedGameObject
	{
		get
		{
			if (mGo == null)
			{
				mGo = gameObject;
			}
			return mGo;
		}
	}

	public PlayerAttr RoleAttr
	{
		get { return m_RoleAttr; }
	}

	public PlayerItem RoleItem
	{
		get { return m_RoleItem; }
		set { m_RoleItem = value; }
	}

	public PlayerGene RoleGene
	{
		get { return m_RoleGene; }
		set { m_RoleGene = value; }
	}

	public PlayerStyle RoleStyle
	{
		get { return m_RoleStyle; }
	}

	public PlayerTitleBase RoleTitle
	{
		get { return m_RoleTitle; }
		set { m_RoleTitle = value; }
	}

	public PlayerPivot RolePivot
	{
		get { return m_RolePivot; }
	}

	/// <summary>
	/// 身体，CreatePhysics之后才有
	/// </summary>
	public GameObject RoleBody
	{
		get { return m_RoleBody; }
	}

	public GameObject UIRoleCamera
	{
		get { return m_UIRoleCamera; }
	}

	public MovementMotor MovementMotor
	{
		// Looked up on every access; null when the object has no MovementMotor.
		get { return GetComponent<MovementMotor>(); }
	}

	public bool BodyCreated
	{
		get { return m_BodyCreated; }
	}

	public GameLayer CurrentLayer
	{
		get { return m_CurrentLayer; }
	}

	/// <summary>
	/// 走或飞；改变后换上对应的移动动画
	/// </summary>
	public PlayerMoveType PlayerMoveType
	{
		get { return m_PlayerMoveType; }
		set
		{
			// Only a real change swaps the move animation; setting the same type does nothing.
			if (m_PlayerMoveType != value)
			{
				m_PlayerMoveType = value;
				if (m_RoleStyle != null)
				{
					m_RoleStyle.ChangeMoveAnimation();
				}
			}
		}
	}

	/// <summary>
	/// 切换表现方式：旧的被换下，新的在身体建好后装上
	/// </summary>
	public PlayerStyleType CurrentStyle
	{
		get { return m_CurrentStyle; }
		set
		{
			// The same type with an existing style is ignored. With no style yet, even the same
			// value creates one, which CreatePhysics relies on.
			if (m_RoleStyle != null && m_CurrentStyle == value)
			{
				return;
			}
			if (m_RoleStyle != null)
			{
				m_RoleStyle.BeRemoved();
			}
			m_CurrentStyle = value;
			// A style created before the body exists is attached later by CreatePhysics.
			m_RoleStyle = PlayerStyle.Create(value);
			if (m_BodyCreated)
			{
				m_RoleStyle.Attach(this);
			}
		}
	}

	/// <summary>
	/// 角色是否显示
	/// </summary>
	public bool IsToShow
	{
		get { return m_IsToShow; }
		set
		{
			m_IsToShow = value;
			// Before the body exists only the flag is stored; CreatePhysics applies it at its end.
			if (m_RoleBody != null)
			{
				m_RoleBody.SetActive(value);
			}
		}
	}

	void Update()
	{
		// The style is ticked only once the body is built.
		if (m_RoleStyle != null && m_BodyCreated)
		{
			m_RoleStyle.OnUpdate();
		}
	}

	#region 身体
	public IEnumerator CreatePhysics()
	{
		// Default: titled, with full player physics, meaning a collider and a rigidbody.
		return CreatePhysics(true, PhysicsType.Player);
	}

	public IEnumerator CreatePhysics(bool bTitled)
	{
		return CreatePhysics(bTitled, PhysicsType.Player);
	}

	/// <summary>
	/// 建立身体：轴心、身体、碰撞体，穿上身上的服饰、服饰光效、基因特效和坐骑，再装上表现方式
	/// </summary>
	public IEnumerator CreatePhysics(bool bTitled, PhysicsType physicsType)
	{
		// The pivot and body are made once, so calling again reuses them and only dresses the body
		// again.
		if (m_RolePivot == null)
		{
			m_RolePivot = cachedGameObject.AddComponent<PlayerPivot>();
		}
		if (m_RoleBody == null)
		{
			m_RoleBody = new GameObject("RoleBody");
			m_RoleBody.transform.parent = cachedTransform;
			m_RoleBody.transform.localPosition = Vector3.zero;
			m_RoleBody.transform.localRotation = Quaternion.identity;
			m_RoleBody.transform.localScale = Vector3.one;
		}
		m_RolePivot.AwakeEx(m_RoleBody.transform, m_CurrentLayer, m_RoleBody.transform);

		// A collider is added for every physics type except None and Player_NoCollider, and only
		// if none is there yet.
		if (physicsType != PhysicsType.None && physicsType != PhysicsType.Player_NoCollider && GetComponent<Collider>() == null)
		{
			cachedGameObject.AddComponent<CapsuleCollider>();
		}
		// A rigidbody is added only for the Player type.
		if (physicsType == PhysicsType.Player && GetComponent<Rigidbody>() == null)
		{
			cachedGameObject.AddComponent<Rigidbody>();
		}

		// Each step runs its nested enumerator here, yielding a frame per inner step, so the steps
		// run strictly in order. Clothes must come before cloth effects, because removing a part
		// also destroys its cloth effect.
		IEnumerator itor = RevertBodyAsync();
		while (itor.MoveNext())
		{
			yield return null;
		}
		itor = RevertClothEffectAsync();
		while (itor.MoveNext())
		{
			yield return null;
		}
		itor = RevertEffectAsync(false);
		while (itor.MoveNext())
		{
			yield return null;
		}
		itor = RevertVehicleAsync(false);
		while (itor.MoveNext())
		{
			yield return null;
		}

		// Set only after every part exists, so the style attaches to a complete body.
		m_BodyCreated = true;
		// Applies an IsToShow value that may have been set before the body existed.
		m_RoleBody.SetActive(m_IsToShow);
		CommonFunc.SetLayer(cachedGameObject, m_CurrentLayer);

		if (m_RoleStyle == null)
		{
			// Assigning the current value creates the style, and because the body now counts as
			// created, the setter attaches it.
			CurrentStyle = m_CurrentStyle;
		}
		else
		{
			m_RoleStyle.Attach(this);
		}
	}

	/// <summary>
	/// 换上一件服饰：先脱下它排斥的部位，再在该部位放上服饰
	/// </summary>
	public IEnumerator LoadBodyPartAsync(uint itemID, ItemCloth_Type partType, string partResName, List<ItemCloth_Type> excludeItems, bool bShowLoading)
	{
		// Every slot the item excludes is emptied first. For example, an item listing two excluded
		// slots clears both before its own slot is filled.
		if (excludeItems != null)
		{
			for (int i = 0; i < excludeItems.Count; i++)
			{
				RemoveBodyPart(excludeItems[i]);
			}
		}
		// The resource path is "Cloth/" plus the given name. bShowLoading is not read, and the
		// whole load finishes in one MoveNext.
		SetBodyPart(partType, "Cloth/" + partResName, itemID.ToString());
		yield break;
	}

	public IEnumerator LoadBodyPartAsync(uint itemID, ItemCloth_Type partType, string partResName, List<ItemCloth_Type> excludeItems)
	{
		return LoadBodyPartAsync(itemID, partType, partResName, excludeItems, true);
	}

	public IEnumerator UnloadBodyPartAsync(ItemCloth_Type partType, bool bShowLoading)
	{
		return UnloadBodyPartAsync(partType, bShowLoading, true);
	}

	/// <summary>
	/// 脱下一个部位，bLoadDefault时换上该部位的默认形象
	/// </summary>
	public IEnumerator UnloadBodyPartAsync(ItemCloth_Type partType, bool bShowLoading, bool bLoadDefault)
	{
		RemoveBodyPart(partType);
		if (bLoadDefault)
		{
			// The default part's path is "Cloth/Default_" plus the slot's enum name.
			SetBodyPart(partType, "Cloth/Default_" + partType, "Default");
		}
		yield break;
	}

	public void SetBodyPartState(ItemCloth_Type partType, bool show)
	{
		GameObject part = null;
		// A missing slot or a destroyed part is ignored.
		if (m_BodyParts.TryGetValue(partType, out part) && part != null)
		{
			part.SetActive(show);
		}
	}

	/// <summary>
	/// 身体回到身上实际穿着的服饰
	/// </summary>
	public IEnumerator RevertBodyAsync()
	{
		// Keys are copied because RemoveBodyPart changes the dictionary during the loop.
		List<ItemCloth_Type> parts = new List<ItemCloth_Type>(m_BodyParts.Keys);
		for (int i = 0; i < parts.Count; i++)
		{
			RemoveBodyPart(parts[i]);
		}
		if (m_RoleItem != null)
		{
			foreach (KeyValuePair<ItemCloth_Type, CEquipItem> kv in m_RoleItem.Equips)
			{
				CItemInfo info = kv.Value.ItemInfo;
				// The resource is the item's atlas name plus ".clh"; the part is named after the
				// item's type id.
				IEnumerator itor = LoadBodyPartAsync(info.m_nType, kv.Key, info.m_strAtlas + ".clh", info.ExcludeItems, false);
				while (itor.MoveNext())
				{
					yield return null;
				}
			}
		}
		// New parts take the character's current layer. Before the body exists, CreatePhysics sets
		// the layer itself.
		if (m_BodyCreated)
		{
			CommonFunc.SetLayer(cachedGameObject, m_CurrentLayer);
		}
	}

	/// <summary>
	/// 去掉变身，身体回到身上实际穿着的服饰
	/// </summary>
	public IEnumerator ReverBodyToNormalImageAsync()
	{
		DestroyTransformBody();
		return RevertBodyAsync();
	}

	public Transform GetBodyPart(ItemCloth_Type partType)
	{
		GameObject part = null;
		// A miss leaves part null, so the method returns null.
		m_BodyParts.TryGetValue(partType, out part);
		return part != null ? part.transform : null;
	}

	private void SetBodyPart(ItemCloth_Type partType, string resPath, string itemName)
	{
		// The slot and its cloth effect are cleared first, so each slot holds one part.
		RemoveBodyPart(partType);
		// Without a body the slot simply stays empty.
		if (m_RoleBody == null)
		{
			return;
		}
		GameObject part = InstantiateAsset(resPath, m_RoleBody.transform);
		// Named from the slot plus the item id, or "Default" for default parts.
		part.name = partType.ToString() + "_" + itemName;
		m_BodyParts[partType] = part;
		// The new part follows the current light-probe setting.
		SetLightProb(part);
	}

	private void RemoveBodyPart(ItemCloth_Type partType)
	{
		GameObject part = null;
		if (m_BodyParts.TryGetValue(partType, out part))
		{
			m_BodyParts.Remove(partType);
			if (part != null)
			{
				Destroy(part);
			}
		}
		// UnloadClothEffect finishes in one MoveNext, so draining it here removes the slot's
		// effect at once.
		IEnumerator itor = UnloadClothEffect(partType);
		while (itor.MoveNext())
		{
		}
	}

	/// <summary>
	/// 身体大小（变身等）
	/// </summary>
	public void SetBodyScale(float scale)
	{
		if (m_RoleBody != null)
		{
			// Scales only the body, unlike ChangeBodySizeScale, which also scales the vehicle and
			// cameras under the root.
			m_RoleBody.transform.localScale = new Vector3(scale, scale, scale);
		}
	}

	/// <summary>
	/// 整个角色的大小
	/// </summary>
	public void ChangeBodySizeScale(float scale)
	{
		cachedTransform.localScale = new Vector3(scale, scale, scale);
	}

	public void ChangeCurrentLayer(GameLayer targetLayer, GameLayer srcLayer)
	{
		m_CurrentLayer = targetLayer;
		if (m_BodyCreated)
		{
			// Before the body exists only the target is recorded; CreatePhysics applies it later.
			CommonFunc.SetLayer(cachedGameObject, targetLayer, true, srcLayer);
		}
	}

	/// <summary>
	/// 身上各部位是否受光照探针影响，之后换上的部位也照此
	/// </summary>
	public void EnableLightProb(bool enable)
	{
		m_UseLightProb = enable;
		foreach (GameObject part in m_BodyParts.Values)
		{
			SetLightProb(part);
		}
	}

	private void SetLightProb(GameObject part)
	{
		if (part != null)
		{
			// Includes renderers on inactive children.
			foreach (Renderer r in part.GetComponentsInChildren<Renderer>(true))
			{
				r.useLightProbes = m_UseLightProb;
			}
		}
	}
	#endregion

	#region 服饰光效
	/// <summary>
	/// 服饰光效是否显示（全局设置）
	/// </summary>
	public static bool s_ShowClothEffect = true;

	/// <summary>
	/// 在部位上加服饰光效，effectId为0时只去掉原来的
	/// </summary>
	public IEnumerator LoadClothEffect(uint effectId, ItemCloth_Type partType, byte color)
	{
		// The old effect is removed first, even when effectId is 0.
		IEnumerator itor = UnloadClothEffect(partType);
		while (itor.MoveNext())
		{
			yield return null;
		}
		// Without a body nothing is created.
		if (effectId == 0 || m_RoleBody == null)
		{
			yield break;
		}
		GameObject effect = InstantiateAsset("ClothEffect/" + effectId, m_RoleBody.transform);
		effect.name = "ClothEffect_" + partType + "_" + effectId + "_" + color;
		// New effects follow the global flag at creation; ShowClothEffect toggles existing ones
		// without changing the flag.
		effect.SetActive(s_ShowClothEffect);
		m_ClothEffects[partType] = effect;
	}

	public IEnumerator UnloadClothEffect(ItemCloth_Type partType)
	{
		GameObject effect = null;
		if (m_ClothEffects.TryGetValue(partType, out effect))
		{
			m_ClothEffects.Remove(partType);
			if (effect != null)
			{
				Destroy(effect);
			}
		}
		yield break;
	}

	/// <summary>
	/// 服饰光效回到身上服饰实际带的光效
	/// </summary>
	public IEnumerator RevertClothEffectAsync()
	{
		// Keys are copied because unloading removes them from the dictionary.
		List<ItemCloth_Type> parts = new List<ItemCloth_Type>(m_ClothEffects.Keys);
		for (int i = 0; i < parts.Count; i++)
		{
			IEnumerator unload = UnloadClothEffect(parts[i]);
			while (unload.MoveNext())
			{
				yield return null;
			}
		}
		if (m_RoleItem != null)
		{
			foreach (KeyValuePair<ItemCloth_Type, CEquipItem> kv in m_RoleItem.Equips)
			{
				// The item's own effect id wins when non-zero, otherwise the item info's default
				// is used. For example, 0 and 7 loads "ClothEffect/7"; if both are 0 the slot gets
				// no effect.
				uint effectId = kv.Value.m_EffectId != 0 ? kv.Value.m_EffectId : kv.Value.ItemInfo.m_nClothEffect;
				IEnumerator itor = LoadClothEffect(effectId, kv.Key, kv.Value.ItemInfo.m_ClothColor);
				while (itor.MoveNext())
				{
					yield return null;
				}
			}
		}
	}

	public void ShowClothEffect(bool show)
	{
		foreach (GameObject effect in m_ClothEffects.Values)
		{
			if (effect != null)
			{
				effect.SetActive(show);
			}
		}
	}

	/// <summary>
	/// 染色：某部位服饰某个通道的颜色
	/// </summary>
	public void SetClothItemColor(ItemCloth_Type partType, int channel, Color color)
	{
		GameObject part = null;
		if (m_BodyParts.TryGetValue(partType, out part) && part != null)
		{
			// Uses only the part root's renderer, adding one if it is missing.
			Renderer r = part.GetComponent<Renderer>();
			if (r == null)
			{
				r = part.AddComponent<MeshRenderer>();
			}
			if (r.material == null)
			{
				r.material = new Material((Shader)null);
			}
			// The channel picks the property name; for example, channel 2 sets "_Color2".
			r.material.SetColor("_Color" + channel, color);
		}
	}

	/// <summary>
	/// 服务器染色成功后刷新该物品所在部位的颜色（颜色为服务器打包的int）
	/// </summary>
	public void RefreshDyeClothColor(uint itemId, int partIndex, int packedColor)
	{
		Color color = ColorUtility.GetColor(packedColor);
		foreach (KeyValuePair<ItemCloth_Type, CEquipItem> kv in m_RoleItem.Equips)
		{
			// Every equipped slot whose item type equals itemId is recoloured.
			if (kv.Value.ItemType == itemId)
			{
				SetClothItemColor(kv.Key, partIndex, color);
			}
		}
	}
	#endregion

	#region 基因特效
	/// <summary>
	/// 特效回到身上基因实际带的特效
	/// </summary>
	public IEnumerator RevertEffectAsync(bool bShowLoading)
	{
		// Keys are copied so the existing gene effects can be removed before one is made per
		// current gene.
		List<ushort> genes = new List<ushort>(m_GeneEffects.Keys);
		for (int i = 0; i < genes.Count; i++)
		{
			IEnumerator unload = UnloadEffectPartAsync(genes[i]);
			while (unload.MoveNext())
			{
				yield return null;
			}
		}
		// Without genes or a body nothing is recreated, and the old effects stay removed.
		if (m_RoleGene != null && m_RoleBody != null)
		{
			foreach (ushort geneId in m_RoleGene.AllGene.Keys)
			{
				GameObject effect = InstantiateAsset("GeneEffect/" + geneId, m_RoleBody.transform);
				effect.name = "GeneEffect_" + geneId;
				// Follows the remembered ShowExtraSpEffect value.
				effect.SetActive(m_ShowExtraSpEffect);
				m_GeneEffects[geneId] = effect;
			}
		}
	}

	public IEnumerator RevertEffectAsync()
	{
		return RevertEffectAsync(true);
	}

	public IEnumerator UnloadEffectPartAsync(ushort geneId)
	{
		GameObject effect = null;
		if (m_GeneEffects.TryGetValue(geneId, out effect))
		{
			m_GeneEffects.Remove(geneId);
			if (effect != null)
			{
				Destroy(effect);
			}
		}
		yield break;
	}

	/// <summary>
	/// 显示或隐藏基因带来的额外特效
	/// </summary>
	public void ShowExtraSpEffect(bool show)
	{
		m_ShowExtraSpEffect = show;
		foreach (GameObject effect in m_GeneEffects.Values)
		{
			if (effect != null)
			{
				effect.SetActive(show);
			}
		}
	}
	#endregion

	#region 坐骑
	/// <summary>
	/// 坐骑回到属性中的坐骑（没有坐骑或坐在别人坐骑上时不显示自己的坐骑）
	/// </summary>
	public IEnumerator RevertVehicleAsync(bool bShowLoading = false)
	{
		IEnumerator itor = UnloadVehicleAsync(bShowLoading);
		while (itor.MoveNext())
		{
			yield return null;
		}
		// A vehicle id of 0 means no vehicle. The vehicle is parented to the root, not the body,
		// so SetBodyScale and hiding the body leave it alone.
		if (m_RoleAttr != null && m_RoleAttr.VehicleID != 0)
		{
			m_Vehicle = InstantiateAsset("Vehicle/" + m_RoleAttr.VehicleID, cachedTransform);
			m_Vehicle.name = "Vehicle_" + m_RoleAttr.VehicleID;
		}
	}

	public IEnumerator UnloadVehicleAsync(bool bShowLoading)
	{
		if (m_Vehicle != null)
		{
			Destroy(m_Vehicle);
			m_Vehicle = null;
		}
		yield break;
	}

	public IEnumerator UnloadVehicleAsync()
	{
		return UnloadVehicleAsync(true);
	}

	public GameObject Vehicle
	{
		get { return m_Vehicle; }
	}

	public void ShowVehicle(bool show)
	{
		if (m_Vehicle != null)
		{
			m_Vehicle.SetActive(show);
		}
	}
	#endregion

	#region 游乐园变身
	/// <summary>
	/// 游乐园中的变身：身体换成变身形象，0为恢复
	/// </summary>
	public void SyncAmusementTransform(int transformId)
	{
		if (m_RoleAttr == null)
		{
			return;
		}
		// Stored before rebuilding so RevertAmuseTransform can tell a transform is active.
		m_RoleAttr.AmusentTransformID = transformId;
		DestroyTransformBody();
		// A positive id puts the transform body under the root and hides the real body. Zero or a
		// negative id only restores the real body to IsToShow.
		if (transformId > 0)
		{
			m_TransformBody = InstantiateAsset("Transform/" + transformId, cachedTransform);
			m_TransformBody.name = "Transform_" + transformId;
			if (m_RoleBody != null)
			{
				m_RoleBody.SetActive(false);
			}
		}
		else if (m_RoleBody != null)
		{
			m_RoleBody.SetActive(m_IsToShow);
		}
	}

	/// <summary>
	/// 去掉游乐园变身，bRevertBody时身体回到实际穿着
	/// </summary>
	public void RevertAmuseTransform(bool bRevertBody)
	{
		// Does nothing when no transform is active.
		if (m_RoleAttr == null || m_RoleAttr.AmusentTransformID == 0)
		{
			return;
		}
		SyncAmusementTransform(0);
		if (bRevertBody)
		{
			// The body is rebuilt as a coroutine on this component.
			StartCoroutine(RevertBodyAsync());
		}
	}

	private void DestroyTransformBody()
	{
		if (m_TransformBody != null)
		{
			Destroy(m_TransformBody);
			m_TransformBody = null;
		}
	}
	#endregion

	#region 聊天
	/// <summary>
	/// 收起头顶的聊天气泡
	/// </summary>
	public void HideChatBubble()
	{
		HideChild("ChatBubble");
	}

	/// <summary>
	/// 收起头顶的表情
	/// </summary>
	public void HidePlayerEmoji()
	{
		HideChild("Emoji");
	}

	private void HideChild(string childName)
	{
		// Searched under the pivot's PivotLookCamera; with no pivot or no such child nothing
		// happens.
		Transform child = m_RolePivot != null ? m_RolePivot.PivotLookCamera.Find(childName) : null;
		if (child != null)
		{
			child.gameObject.SetActive(false);
		}
	}
	#endregion

	#region 界面相机
	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca)
	{
		// Defaults are the default camera level, the Player_UI layer and a field of view of 15.
		CreateUIRoleCamera(topLeft, bottomRight, ca, new CameraLevel(CameraLevel.Default), GameLayer.Player_UI, 15f);
	}

	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, CameraLevel camLevel)
	{
		CreateUIRoleCamera(topLeft, bottomRight, ca, camLevel, GameLayer.Player_UI, 15f);
	}

	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, GameLayer targetLayer)
	{
		CreateUIRoleCamera(topLeft, bottomRight, ca, new CameraLevel(CameraLevel.Default), targetLayer, 15f);
	}

	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, CameraLevel camLevel, GameLayer targetLayer)
	{
		CreateUIRoleCamera(topLeft, bottomRight, ca, camLevel, targetLayer, 15f);
	}

	/// <summary>
	/// 在界面的一块区域里显示角色：角色移到targetLayer，相机只看这一层。已有相机时不再创建。
	/// </summary>
	public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, CameraLevel camLevel, GameLayer targetLayer, float fieldOfView)
	{
		// A call made while a camera exists does nothing, even with a new rect or layer;
		// UpdateUIRoleCamera changes those.
		if (m_UIRoleCamera == null)
		{
			m_UIRoleCamera = CreateCamera("UIRoleCamera", DEFAULT_CAMERA_POS, topLeft, bottomRight, ca, camLevel, targetLayer, fieldOfView);
			// Moves the character onto the only layer the camera's culling mask sees.
			ChangeCurrentLayer(targetLayer, m_CurrentLayer);
		}
	}

	/// <summary>
	/// 区域或层变化时更新相机
	/// </summary>
	public void UpdateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, GameLayer targetLayer)
	{
		if (m_UIRoleCamera == null)
		{
			CreateUIRoleCamera(topLeft, bottomRight, ca, targetLayer);
			return;
		}
		Camera cm = m_UIRoleCamera.GetComponent<Camera>();
		cm.rect = GetViewRect(topLeft, bottomRight, ca);
		// The mask holds one bit; for example, layer 9 gives 512.
		cm.cullingMask = 1 << (int)targetLayer;
		ChangeCurrentLayer(targetLayer, m_CurrentLayer);
	}

	public void DestroyUIRoleCamera()
	{
		if (m_UIRoleCamera != null)
		{
			Destroy(m_UIRoleCamera);
			m_UIRoleCamera = null;
			// Destroying the camera returns the character to the Player layer.
			ChangeCurrentLayer(GameLayer.Player, m_CurrentLayer);
		}
	}

	/// <summary>
	/// 只看脸的相机
	/// </summary>
	public void CreateUIFaceCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca)
	{
		if (m_UIFaceCamera == null)
		{
			m_UIFaceCamera = CreateCamera("UIFaceCamera", DEFAULT_FACE_CAMERA_POS, topLeft, bottomRight, ca, new CameraLevel(CameraLevel.Default), GameLayer.Player_UI, 15f);
			// The face camera also moves the character onto Player_UI, and destroying it moves it
			// back to Player.
			ChangeCurrentLayer(GameLayer.Player_UI, m_CurrentLayer);
		}
	}

	public void UpdateUIFaceCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca)
	{
		if (m_UIFaceCamera == null)
		{
			CreateUIFaceCamera(topLeft, bottomRight, ca);
			return;
		}
		m_UIFaceCamera.GetComponent<Camera>().rect = GetViewRect(topLeft, bottomRight, ca);
	}

	public void DestroyUIFaceCamera()
	{
		if (m_UIFaceCamera != null)
		{
			Destroy(m_UIFaceCamera);
			m_UIFaceCamera = null;
			ChangeCurrentLayer(GameLayer.Player, m_CurrentLayer);
		}
	}

	/// <summary>
	/// 情侣合照的脸部相机
	/// </summary>
	public void DestroyUICoupleFaceCamera()
	{
		if (m_UICoupleFaceCamera != null)
		{
			Destroy(m_UICoupleFaceCamera);
			m_UICoupleFaceCamera = null;
		}
	}

	private GameObject CreateCamera(string name, Vector3 localPos, Vector3 topLeft, Vector3 bottomRight, Camera ca, CameraLevel camLevel, GameLayer targetLayer, float fieldOfView)
	{
		// Falls back to the main camera for depth and viewport. If that is also null, depth is 0
		// and the rect is the full screen.
		if (ca == null)
		{
			ca = Camera.main;
		}
		GameObject camObj = new GameObject(name);
		Transform camTrans = camObj.transform;
		camTrans.parent = cachedTransform;
		camTrans.localPosition = localPos;
		camTrans.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));

		Camera cm = camObj.AddComponent<Camera>();
		// Clears nothing and shares the reference camera's depth, so it draws over what was
		// already rendered.
		cm.clearFlags = CameraClearFlags.Nothing;
		cm.depth = ca != null ? ca.depth : 0f;
		cm.cullingMask = 1 << (int)targetLayer;
		cm.fieldOfView = fieldOfView;
		// Near and far clip distances come from the level's x and y.
		cm.nearClipPlane = camLevel.Level.x;
		cm.farClipPlane = camLevel.Level.y;
		cm.rect = GetViewRect(topLeft, bottomRight, ca);

		// Parented to the camera and culled to the target layer, so it lights only the character
		// shown in the UI.
		GameObject lightObj = new GameObject("Player_UI_LIGHT");
		Light light = lightObj.AddComponent<Light>();
		light.type = LightType.Directional;
		light.color = Color.white;
		light.intensity = 0.35f;
		light.cullingMask = 1 << (int)targetLayer;
		lightObj.transform.parent = camTrans;
		return camObj;
	}

	/// <summary>
	/// 两个角点在屏幕上围出的区域，换算成相机的视口
	/// </summary>
	private static Rect GetViewRect(Vector3 topLeft, Vector3 bottomRight, Camera ca)
	{
		if (ca == null)
		{
			return new Rect(0f, 0f, 1f, 1f);
		}
		// Projects both corners through ca and normalises by screen size, using bottomRight for y
		// because the viewport's origin is at the bottom. For example, on a 1000x500 screen,
		// corners at (200,400) and (600,100) give Rect(0.2, 0.2, 0.4, 0.6).
		Vector3 leftUp = ca.WorldToScreenPoint(topLeft);
		Vector3 rightDown = ca.WorldToScreenPoint(bottomRight);
		return new Rect(leftUp.x / Screen.width, rightDown.y / Screen.height,
			(rightDown.x - leftUp.x) / Screen.width, (leftUp.y - rightDown.y) / Screen.height);
	}
	#endregion

	#region 销毁
	/// <summary>
	/// 在帧末销毁角色
	/// </summary>
	public IEnumerator DestroyPlayer()
	{
		// The whole teardown runs on the first MoveNext; Destroy itself takes effect at the end of
		// the frame.
		DestroyPlayerImmediate();
		yield break;
	}

	public void DestroyPlayerImmediate()
	{
		// The style is removed and the cameras destroyed first. Destroying the root then takes the
		// body, parts, effects and vehicle with it as children.
		if (m_RoleStyle != null)
		{
			m_RoleStyle.BeRemoved();
			m_RoleStyle = null;
		}
		DestroyUIRoleCamera();
		DestroyUIFaceCamera();
		DestroyUICoupleFaceCamera();
		Destroy(cachedGameObject);
	}
	#endregion

	/// <summary>
	/// 从Resources加载资源并放到parent下（资源缺失时是空白占位）
	/// </summary>
	private static GameObject InstantiateAsset(string resPath, Transform parent)
	{
		// A found asset is instantiated; either way the result is reset to the parent's origin
		// with no rotation and unit scale.
		GameObject source = Resources.Load(resPath, typeof(GameObject)) as GameObject;
		GameObject go = source != null ? (GameObject)Instantiate(source) : new GameObject(resPath);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}
}
