/*
 * Shows a select marker over each other dancer in the room and hides them all once a partner is
 * picked. For each mutually chosen team it plays a shared animation, and it focuses the camera
 * when exactly one team matched. A marker comes from the boy or girl array according to the
 * dancer's dance sex and is set up through HeartBeatSelectItem. That item calls HideSelectItem
 * back after a choice.
 */
using UnityEngine;
using LoveDance.Client.Network.Room;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Network;

public class HeartBeatSelectControl : MonoBehaviour
{
    [SerializeField]
    private Camera m_MainCamera;

    [SerializeField]
    private HeartBeatSelectItem[] m_SelectBoy;
    [SerializeField]
    private HeartBeatSelectItem[] m_SelectGirl;

    public void ShowSelectItem()
    {
        if(CSceneBehaviour.Current != null)
        {
            StageScene stageLogic = CSceneBehaviour.Current.gameObject.GetComponent<StageScene>();
            if(stageLogic != null)
            {
                // Counts placed markers across both arrays, so the nth other dancer takes slot n
                // of whichever array matches its sex; each array needs a slot for every other
                // dancer, up to four.
                int itemIndex = 0;
                // Room positions 0 to 3 are checked; an empty position only logs a warning.
                for(int i = 0; i < 4; i++)
                {
                    var dancerInfo = RoomData.GetRoomPlayerByPos(i);
                    if(dancerInfo != null)
                    {
                        if (dancerInfo.RoleAttr.RoleID != CommonLogicData.MainPlayerID && dancerInfo != null)
                        {
                            Vector3 tempPos = Vector3.zero;
                            // The dancer's world position goes through the stage's screen-position
                            // mapping and back out through this UI camera, so the marker sits over
                            // the dancer.
                            tempPos = m_MainCamera.ScreenToWorldPoint(stageLogic.GetTransScreenPos(dancerInfo.cachedTransform.position));
                            tempPos.z = 0;
                            
                            HeartBeatSelectItem tempItem = null;
                            if(dancerInfo.RoleAttr.DanceSexIsBoy)
                            {
                                tempItem = m_SelectBoy[itemIndex];
                            }
                            else
                            {
                                tempItem = m_SelectGirl[itemIndex];
                            }
                            itemIndex += 1;

                            tempItem.transform.position = tempPos;

                            Vector3 tempLocalPos = tempItem.transform.localPosition;
                            // Forcing local y to -100 after placement puts every marker on one
                            // row, following only the dancer's horizontal position.
                            tempLocalPos.y = -100;
                            tempItem.transform.localPosition = tempLocalPos;

                            tempItem.InitSelectItem(dancerInfo.RoleAttr.RoleID, this);
                            tempItem.ShowSelectItem();
                        } 
                    }
                    else
                    {
                        Debug.LogWarning("HeartBeatSelectControl ShowSelectItem, dancerInfo can not be null. maybe some one offline.");
                    }
                }
            }
        }
    }

    public void HideSelectItem()
    {
        foreach(var select in m_SelectGirl)
        {
            select.gameObject.SetActive(false);
        }

        foreach (var select in m_SelectBoy)
        {
            select.gameObject.SetActive(false);
        }
    }

    public void ShowSelectEffect()
    {
        var teamList = RoomData.GetHeartBeatTeamList();

        int selectCount = 0;
        byte curSelectTeam = 0;
        foreach (var team in teamList)
        {
            if (team.m_SelectEachOther)
            {
                // Range with int arguments excludes the upper bound, so the index is 0 or 1; both
                // members of a team get the same index and play the same animation.
                int aniIndex = UnityEngine.Random.Range(0, 2);
                foreach (var roleId in team.m_TeamMember)
                {
                    PlayerBase dancerInfo = RoomData.GetRoomPlayerByID(roleId);
                    if (dancerInfo != null)
                    {
                        dancerInfo.SendMessage("RandomSelectAni", aniIndex, SendMessageOptions.DontRequireReceiver);
                    }
                }
                // Remembers the last matched team; it is used only when exactly one team matched.
                curSelectTeam = team.m_HeartBeatTeam;
                selectCount += 1;
            }
        }

        // With zero or several matched teams the camera is left as it is.
        if (selectCount == 1)
        {
            if (CSceneBehaviour.Current != null)
            {
                StageScene stageLogic = CSceneBehaviour.Current.GetComponent<StageScene>();
                if (stageLogic != null)
                {
                    SetCamera(stageLogic.GetHeartBeatCameraTrans(curSelectTeam));
                }
            }
        }
    }

    private void SetCamera(Transform trans)
    {
        if (CSceneBehaviour.Current != null)
        {
            if (trans != null)
            {
                CSceneBehaviour.Current.CameraInFocus(trans);
            }
            else
            {
                // A team with no camera transform takes the camera out of focus instead.
                CSceneBehaviour.Current.CameraNoFocus();
            }
        }
    }
}
