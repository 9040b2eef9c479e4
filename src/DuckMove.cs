/*
 * Spawns ducks and moves them across a row of holes. Ducks start under the hide parent at the
 * begin side. The game logic moves each one under the show parent as it passes a hole and back to
 * the hide parent when it leaves. Update slides both parents together at the speed set by
 * SetSpeed, so every duck moves as one row. Each live duck is kept in a dictionary by guid. A duck
 * leaves the dictionary when it is hidden, cleared or destroyed. The time helpers turn the hole
 * layout and a speed into seconds, so callers can plan spawns against the beat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DuckMove : MonoBehaviour
{
    [SerializeField]
    private GameObject m_DuckPrefab;
    [SerializeField]
    private bool m_ToRight;

    [SerializeField]
    private Transform m_Left;
    [SerializeField]
    private Transform m_Right;

    [SerializeField]
    private Transform[] m_Holes;
    /// <summary>
    /// Half the width of a hole along x; a hole spans its centre plus and minus this value.
    /// </summary>
    [SerializeField]
    private float m_HalfOffset;

    [SerializeField]
    private Transform m_ShowParent;
    [SerializeField]
    private Transform m_HideParent;

    float m_Speed;


    /// <summary>
    /// Units per second along x, set only by SetSpeed; it stays zero until then, so nothing moves.
    /// </summary>
    Vector3 m_Direction = Vector3.zero;
    Vector3 m_Velocity = Vector3.zero;

    Dictionary<string, Duck> m_DuckDict = new Dictionary<string, Duck>();

    public Transform[] Holes { get { return m_Holes; } }
    public Transform BeginPos { get { return m_ToRight ? m_Left : m_Right; } }

    void Update()
    {
        m_Velocity = Time.deltaTime * m_Direction;
        m_ShowParent.transform.localPosition += m_Velocity;
        m_HideParent.transform.localPosition += m_Velocity;
    }

    public Vector3 GetHoleShowPos(int index)
    {
        return GetHoleBound(index, true);
    }

    public Vector3 GetHoleHidePos(int index)
    {
        return GetHoleBound(index, false);
    }

    public float GetMoveTime(int index, float speed)
    {
        float time = 0.0f;
        if (index >= 0 && index < m_Holes.Length)
        {
            // The edge of the hole that faces the start side. When moving right with a hole at x=5
            // and a half offset of 1, this is x=4.
            Vector3 dest = m_Holes[index].transform.localPosition + (m_ToRight ? Vector3.left : Vector3.right) * m_HalfOffset;
            // Continuing that example, with the left start at x=-3 and a speed of 2, the time is
            // 7/2 = 3.5 seconds. An out-of-range index returns 0.
            time = Mathf.Abs((dest - (m_ToRight ? m_Left : m_Right).localPosition).x)/speed;
        }
        return time;
    }
    public float GetShowTime(float speed)
    {
        // The time spent crossing one full hole width; a half offset of 1 at speed 2 gives 1
        // second.
        return 2.0f * m_HalfOffset / speed;
    }

    public void SpawnDuck(int col, string guid, Action hitCallback, Action noHitCallback, GameObject target)
    {
        if (null != m_DuckPrefab)
        {
            // The start point is turned into hide parent space, so the duck starts at the begin
            // marker even after the parent has moved.
            Vector3 beginPos = m_HideParent.InverseTransformPoint(BeginPos.position);
            beginPos.z = 0;
            GameObject go = GameObject.Instantiate(m_DuckPrefab) as GameObject;
            go.transform.SetParent(m_HideParent);
            go.transform.SetAsLastSibling();
            go.transform.localPosition = beginPos;
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.Euler(0.0f, m_ToRight ? 0.0f : 180.0f, 0.0f);
            go.name = col.ToString();
            go.SetActive(true);

            // 强制刷新
            m_HideParent.gameObject.SetActive(false);
            m_HideParent.gameObject.SetActive(true);

            Duck duck = go.GetComponent<Duck>();
            if (null != duck)
            {
                duck.Rotate(m_ToRight);
                duck.Regiseter(guid, Remove, hitCallback, noHitCallback);
                // A duplicate guid is logged and not stored, but its duck is still spawned and
                // registered.
                if (!m_DuckDict.ContainsKey(guid))
                {
                    m_DuckDict.Add(guid, duck);
                }
                else
                {
                    Debug.LogError("DuckMove.SpawnDuck has same key:" + guid);
                }

            }
        }
    }

    public void SetSpeed(float speed)
    {
        m_Speed = speed;
        m_Direction = m_Speed * (m_ToRight ? Vector3.right : Vector3.left);
    }

    public void DuckShow(string guid, float beatTime)
    {
        if (m_DuckDict.ContainsKey(guid))
        {
            m_DuckDict[guid].OnShow(m_ShowParent,beatTime);
        }
    }
    public void DuckHide(string guid, float beatTime)
    {
        if (m_DuckDict.ContainsKey(guid))
        {
            m_DuckDict[guid].OnHide(m_HideParent,beatTime);
            // The duck is removed at once, so Clear and SetCantHit no longer reach a duck that is
            // fading out.
            m_DuckDict.Remove(guid);
        }
    }

    public void Clear()
    {
        // Destroy is deferred by Unity, so the ducks' OnDestroy callbacks into Remove run after
        // this loop and after the Clear below, not during enumeration.
        foreach (KeyValuePair<string, Duck> pair in m_DuckDict)
        {
            if (null != pair.Value)
            {
                GameObject.Destroy(pair.Value.gameObject);
            }
        }
        m_DuckDict.Clear();
    }

    public void SetCantHit()
    {
        foreach (var value in m_DuckDict.Values)
        {
            if (null != value)
            {
                value.SetColliderState(false);
            }
        }
    }

    void Remove(string key)
    {
        // Called from Duck.OnDestroy. Removing a missing key does nothing, so ducks that were
        // already hidden or cleared are fine.
        m_DuckDict.Remove(key);
    }

    Vector3 GetHoleBound(int index, bool show)
    {
        Vector3 holePos = Vector3.zero;
        if (index >= 0 && index < m_Holes.Length)
        {
            // The XOR picks the side. When moving right, the show bound is hole minus offset (the
            // entry edge) and the hide bound is hole plus offset (the exit edge); moving left
            // mirrors this. An out-of-range index gives Vector3.zero.
            holePos = m_Holes[index].transform.localPosition + (m_ToRight ^ show ? Vector3.right : Vector3.left) * m_HalfOffset;
        }
        return holePos;
    }
}
