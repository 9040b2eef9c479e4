using UnityEngine;

public class MallGoodsItem : MonoBehaviour
{
}
