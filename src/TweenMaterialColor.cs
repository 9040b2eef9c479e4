using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>物体上色动画</summary>
[Serializable]
public class TweenMaterialColorItem
{
    [SerializeField]
    private TweenColorType m_Type;
    [SerializeField]
    private float m_nFrom = 0;
    [SerializeField]
    private float m_nTo = 0;
    [SerializeField]
    private float m_nTime;

    private float m_nCurValue = 0;

	public bool IsPlaying { get { return m_isPlaying; } }
    public TweenColorType Type { get { return m_Type; } }
	public float CurValue { get { return m_nCurValue; } }

	private bool m_isPlaying = false;
    private float m_nSpeed = 0;
    /// <summary>
    /// Direction is fixed from From and To so the end check below knows which side counts as
    /// overshoot.
    /// </summary>
    private int m_nDir;//1为增，-1为减小

	public void InitItem()
	{
        if (m_nFrom > m_nTo)
            m_nDir = -1;
        else
            m_nDir = 1;

		m_nCurValue = m_nFrom;

		// Units per second. Example: From 0, To 255 over 2 seconds gives 127.5 per second. A time
		// of zero gives infinity, or NaN when From equals To.
		m_nSpeed = Mathf.Abs(m_nFrom - m_nTo) / m_nTime;
    }

	public void Play()
	{
		m_isPlaying = true;
	}

	public void DoUpdate()
	{
		if (!m_isPlaying)
            return;

        // A frame can step past To; the checks below clamp the value back to To and stop the item.
        m_nCurValue += m_nSpeed * Time.deltaTime * m_nDir;

        if (m_nDir == 1)//增
        {
			if (m_nCurValue >= m_nTo)
			{
                m_nCurValue = m_nTo;
				m_isPlaying = false;
            }
		}
        else//减
        {
			if (m_nCurValue <= m_nTo)
			{
                m_nCurValue = m_nTo;
				m_isPlaying = false;
            }
        }
	}
}

/// <summary>物体上色动画</summary>
public class TweenMaterialColor : MonoBehaviour {
    [SerializeField]
    private Material                        m_material = null;

    [SerializeField]
    private string m_strColorName;

    [SerializeField]
    private TweenMaterialColorItem[] m_TweenMatColorItem;

    private bool m_isPlaying = false;//播放状态

    /// <summary>初始化动画</summary>
    public void InitTween()
    {
        for (int i = 0; i < m_TweenMatColorItem.Length; ++i)
        {
            m_TweenMatColorItem[i].InitItem();
        }

        if (m_material != null)
		{
			if (m_material.HasProperty(m_strColorName))
			{
	            m_material.SetColor(m_strColorName, GetCurrentColor());
            }
            else
            {
            	Debug.Log("TweenMaterialColor InitTween,Material Not HasProperty " + m_strColorName);
            }
		}
        else
        {
            Debug.Log("TweenMaterialColor InitTween,m_material can not be null.");
        }

        CheckHasSameLogic();
    }

    /// <summary>
    /// Each colour channel should be driven by one item only; the first duplicate is logged and the
    /// scan stops there.
    /// </summary>
    private void CheckHasSameLogic()
    {
        List<TweenColorType> list = new List<TweenColorType>();

        for (int i = 0; i < m_TweenMatColorItem.Length; ++i)
        {
            if (list.Contains(m_TweenMatColorItem[i].Type))
            {
                Debug.LogError("TweenMaterialColor CheckHasSameLogic,m_TweenMatColorItem change  :" + m_TweenMatColorItem[i].Type + " ,Bigger than 1");
                break;
            }
            else
            {
                list.Add(m_TweenMatColorItem[i].Type);
            }
        }

        list = null;
    }

    public void Play()
    {
        CheckHasSameLogic();

		for (int i = 0; i < m_TweenMatColorItem.Length; ++i)
        {
            // Items are reset to From on every play, so replaying always restarts from the
            // beginning.
            m_TweenMatColorItem[i].InitItem();
            m_TweenMatColorItem[i].Play();
        }

        if (m_material != null)
        {
			if (m_material.HasProperty(m_strColorName))
			{
                m_material.SetColor(m_strColorName, GetCurrentColor());
                m_isPlaying = true;
			}
            else
            {
            	Debug.Log("TweenMaterialColor Play,Material Not HasProperty " + m_strColorName);
                m_isPlaying = false;
            }
        }
        else
        {
            Debug.Log("TweenMaterialColor Play,m_material can not be null.");
            m_isPlaying = false;
        }
    }

    /// <summary>获得当前的颜色值</summary>
    private Color GetCurrentColor()
    {
        Color color = Color.white;

        for (int i = 0; i < m_TweenMatColorItem.Length; ++i)
        {
            float fCur = m_TweenMatColorItem[i].CurValue / 255f;

            switch (m_TweenMatColorItem[i].Type)
            {
				case TweenColorType.R:
                    color.r = fCur;
                    break;
                case TweenColorType.G:
                    color.g = fCur;
                    break;
				case TweenColorType.B:
                    color.b = fCur;
                    break;
				case TweenColorType.A:
                    color.a = fCur;
                    break;
            }
        }

        return color;
    }

	void Update()
    {
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.A))
        {
            Play();
        }
#endif

        if (m_isPlaying == false)
            return;

        // Cleared before the loop and set back to true only while any item is still playing.
        m_isPlaying = false;

		for (int i = 0; i < m_TweenMatColorItem.Length; ++i)
        {
            m_TweenMatColorItem[i].DoUpdate();

            if (m_TweenMatColorItem[i].IsPlaying)
            {
                m_isPlaying = true;
            }
        }

        // No null or property check is made here; playback only starts after Play has passed both
        // checks.
        m_material.SetColor(m_strColorName, GetCurrentColor());
    }
}
