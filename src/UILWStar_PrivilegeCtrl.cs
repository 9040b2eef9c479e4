using UnityEngine;

/// <summary>
/// The privilege list's rows' owner (the item control its grid hands each row).
/// </summary>
public class UILWStar_PrivilegeCtrl : MonoBehaviour
{
}
