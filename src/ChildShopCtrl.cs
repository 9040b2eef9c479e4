using UnityEngine;

public class ChildShopCtrl : MonoBehaviour
{
}
