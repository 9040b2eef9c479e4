/*
 * A marker component whose empty Start and Update add no behavior.
 */
using UnityEngine;

public class TaiguLinePoint : MonoBehaviour {

    void Start () {
    }
    
    void Update () {
    }
}
