/*
 * Renders one row of the server list: the name, a state text with bar sprites, a sign badge and a
 * check mark. It forwards clicks to ServerInfoCtrl. Sprite names come from
 * ServerStateSpriteAttribute on enum members, which GetStringValue looks up by reflection.
 * InitItem binds the controller and drag panel once per pooled row, while Init rebinds the row to
 * a server entry on every fill.
 */
using UnityEngine;
using System;

using LoveDance.Client.Data.Tips;

public class ServerInfoItem : DragpanelItem
{
    [SerializeField]
    UIDragPanelContents m_DragPanelContent;
    [SerializeField]
    UILabel m_LabelServerName;
    [SerializeField]
    UISprite m_SpriteSign;
    [SerializeField]
    UILabel m_LabelState;
    [SerializeField]
    UISprite[] m_SpriteState;
    [SerializeField]
    UISprite m_SpriteCheck;

    /// <summary>
    /// Null until InitItem runs; clicks before that are ignored.
    /// </summary>
    private ServerInfoCtrl m_Ctrl;
    private CParserServerInfo.ServerInfo m_ServerInfo;

    public bool IsSelect
    {
        set
        {
            m_SpriteCheck.gameObject.SetActive(value);
        }
    }

    public void Init(CParserServerInfo.ServerInfo info)
    {
        m_ServerInfo = info;
        this.SetServerName(info.m_ServerName);
        // The integer state and sign are cast to byte-backed enums; a state with no named member
        // shows no bars.
        this.SetState((ServerState)info.m_ServerState);
        this.SetSign((ServerSign)info.m_ServerSign);
    }

    public void InitItem(ServerInfoCtrl ctrl, UIDraggablePanel panel)
    {
        m_Ctrl = ctrl;
        m_DragPanelContent.draggablePanel = panel;

        // Marks this pooled row so ServerInfoList skips InitItem when it reuses the row.
        m_HasInit = true;
    }

    void SetServerName(string name)
    {
        m_LabelServerName.text = name;
    }

    void SetState(ServerState state)
    {
        // The tips key is the enum member name, or the number when the value has no member.
        m_LabelState.text = SystemTips.GetTipsContent(state.ToString());
        // Example: Busy gives 2, so with three state sprites the first two show Busy's sprite and
        // the third is hidden.
        int showStateNum = GetShowStateNum(state);

        // Clamps the count to the array, so a short array is never indexed past its end.
        if(showStateNum > m_SpriteState.Length)
        {
            showStateNum = m_SpriteState.Length;
        }

        string spriteName = GetStringValue(state);

        int i = 0;
        for(i = 0; i < showStateNum; i++)
        {
            m_SpriteState[i].spriteName = spriteName;
            m_SpriteState[i].gameObject.SetActive(true);
        }

        // Continues from where the first loop stopped and hides every remaining sprite.
        for(; i < m_SpriteState.Length; i++)
        {
            m_SpriteState[i].gameObject.SetActive(false);
        }
    }

    int GetShowStateNum(ServerState state)
    {
        int showStateNum = 0;
        if (state == ServerState.ServerState_Full)
        {
            showStateNum = 3;
        }
        else if (state == ServerState.ServerState_Busy)
        {
            showStateNum = 2;
        }
        else if (state == ServerState.ServerState_Free)
        {
            showStateNum = 1;
        }
        else if (state == ServerState.ServerState_Close)
        {
            // Undefined states also fall through to 0 and show no bars.
            showStateNum = 0;
        }

        return showStateNum;
    }

    void SetSign(ServerSign sign)
    {
        // Normal and 0 hide the badge, and any other value shows it; for example, Commend shows
        // its attribute's sprite.
        bool showSign = sign == ServerSign.Normal ? false : (byte)sign > 0;
        m_SpriteSign.gameObject.SetActive(showSign);
        if (showSign)
        {
            m_SpriteSign.spriteName = GetStringValue(sign);
        }
    }

    /// <summary>
    /// Returns the attribute's sprite name for a named enum member, the member name if it has no
    /// attribute, and null if the value matches no member.
    /// </summary>
    string GetStringValue(System.Enum value)
    {
        Type type = value.GetType();
        string name = Enum.GetName(type, value);
        if (name != null)
        {
            System.Reflection.FieldInfo fieldInfo = type.GetField(name);
            ServerStateSpriteAttribute stringValueAttribute =
                System.Attribute.GetCustomAttribute(fieldInfo,
                typeof(ServerStateSpriteAttribute)) as ServerStateSpriteAttribute;

            if (stringValueAttribute == null)
            {
                return name;
            }

            if (stringValueAttribute != null)
            {
                return stringValueAttribute.SpriteName;
            }
        }
        return null;
    }

    /// <summary>
    /// Attaches a sprite name to an enum member for GetStringValue to read.
    /// </summary>
    class ServerStateSpriteAttribute : Attribute
    {
        private string m_SpriteName;

        public ServerStateSpriteAttribute(string spriteName)
        {
            this.m_SpriteName = spriteName;
        }

        public string SpriteName
        {
            get { return m_SpriteName; }
            protected set { m_SpriteName = value; }
        }
    }
    enum ServerState : byte
    {
        [ServerStateSpriteAttribute("xf_lc")]
        ServerState_Free = 101,
        [ServerStateSpriteAttribute("xf_yj")]
        ServerState_Busy = 102,
        [ServerStateSpriteAttribute("xf_bm")]
        ServerState_Full = 103,
        /// <summary>
        /// Close shows zero bars, so its sprite name is never applied.
        /// </summary>
        [ServerStateSpriteAttribute("")]
        ServerState_Close = 1,
    }

    /// <summary>
    /// CParserServerInfo also uses these values to group servers; Commend is 1, Hot is 2 and Normal
    /// is 3.
    /// </summary>
    internal enum ServerSign : byte
    {
        [ServerStateSpriteAttribute("xf_tj")]
        Commend = 1,
        [ServerStateSpriteAttribute("xf_hb")]
        Hot,
        [ServerStateSpriteAttribute("")]
        Normal,
    }

    /// <summary>
    /// Does nothing until InitItem has supplied a controller.
    /// </summary>
    void OnClick()
    {
        if (m_Ctrl != null)
        {
            m_Ctrl.OnClickItem(m_ServerInfo);
        }
    }
}
