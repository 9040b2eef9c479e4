/// <summary>
/// 场景中的玩家角色：在PlayerBase之外还带着出门的孩子。活着的角色都登记在ChildManager中，孩子只为登记过的角色创建
/// </summary>
public class NewPlayer : PlayerBase
{
	/// <summary>
	/// 跟在身边的孩子，没有带孩子时为空
	/// </summary>
	public NewChild BringChild = null;

	/// <summary>
	/// Registered as soon as the object wakes.
	/// </summary>
	void Awake()
	{
		ChildManager.AddPlayerToManager(this);
	}

	/// <summary>
	/// Pairs with the Awake registration, removing the player when its object is destroyed.
	/// </summary>
	void OnDestroy()
	{
		ChildManager.RemovePlayerFromManager(this);
	}
}
