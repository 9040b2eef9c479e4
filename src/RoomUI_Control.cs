using LoveDance.Client.Common;

/// <summary>
/// The dance room window in its plainest form: the instance the room's parts reach it by, and the
/// photo callbacks its menu docks the photo button with (the window hides while the photo is
/// taken and shows again after).
/// </summary>
public class RoomUI_Control : UIWnd
{
    public static RoomUI_Control roomcontrol = null;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_room; }
    }

    protected override void Awake()
    {
        base.Awake();
        roomcontrol = this;
    }

    public void OnStartPhotoCallback()
    {
        gameObject.SetActive(false);
    }

    public void OnEndPhotoCallback()
    {
        gameObject.SetActive(true);
    }
}
