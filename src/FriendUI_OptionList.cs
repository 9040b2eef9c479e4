using UnityEngine;

/// <summary>
/// The list of things to do with another player (add friend, private chat, ...) that the big chat
/// window's lines hand to their items.
/// </summary>
public class FriendUI_OptionList : MonoBehaviour
{
}
