/// <summary>
/// Global enums for amusement devices, rhythm and drum minigames, UI tabs, option menus and sign-in
/// days. Many use byte storage, so their values must stay within 0–255. Several end with a Max or
/// End member that holds the count or upper bound of the real values, and a few give two names the
/// same number.
/// </summary>
public enum AmusementDevice : int
{
    None = 0,
    MuMa = 1,
    DengZi = 2,
    ChangYi = 3,
    FanMaiJi = 4,
    QiuQian = 5,
    TuiQiuQian = 6,
    XiaoXiong = 7,
    QianShuiTing = 8,
    ShiGuangDan = 9,
    YongQuan = 10,
    TangYi = 11,
    YongChiBian = 12,
    FuChuang = 13,
    XiaoHuoChe = 14,
    DaBaiChui = 15,
    XuanZhuanYi = 16,
    ChaBei = 17,
    BingQiLinChe = 18,
    YaZi = 19,
    HeYingKuang = 20,
    Qin = 21,
    Bed = 22,
    Sofa = 23,
    /// <summary>
    /// DaoJu sits at int.MaxValue, far outside the 0–23 run, so a loop over that range skips it and
    /// adding one to it wraps in unchecked arithmetic.
    /// </summary>
    DaoJu = int.MaxValue,
}

public enum AmusementOption : byte
{
    NewFunction = 0,
    ViewCard = 1,
    AddFriend = 2,
    AddCouple = 3,
    AddBlack = 4,
    Chat = 5,
    SetHost = 6,
    Kick = 7,
    AddToDanceGroup = 8,
}

public enum AuditionBallRange : int
{
    /// <summary>
    /// Right and Left carry opposite signs around Range at 0, so negating a value flips the side.
    /// </summary>
    Right = -1,
    Range = 0,
    Left = 1,
}

public enum AuditionBallType : byte
{
    None = 0,
    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4,
    /// <summary>
    /// Each Super value is its plain direction plus 4, e.g. SuperUp 5 is Up 1 plus 4 and SuperLeft
    /// 7 is Left 3 plus 4.
    /// </summary>
    SuperUp = 5,
    SuperDown = 6,
    SuperLeft = 7,
    SuperRight = 8,
    /// <summary>
    /// End 9 follows the last real value, so a valid ball lies strictly between None and End.
    /// </summary>
    End = 9,
}

public enum AuditionBeatType : byte
{
    /// <summary>
    /// Directions here start at 0, one lower than in AuditionBallType, e.g. Left is 2 here but 3
    /// there, so a direct cast between the two shifts the direction.
    /// </summary>
    Up = 0,
    Down = 1,
    Left = 2,
    Right = 3,
    Space = 4,
}

public enum CameraRectPart : byte
{
    /// <summary>
    /// The six parts run 0–5 without gaps, so they fit as indexes into a six-slot array.
    /// </summary>
    PosX = 0,
    PosY = 1,
    RectX = 2,
    RectY = 3,
    RectW = 4,
    RectH = 5,
}

public enum CatWalkSwitchUIType : int
{
    Normal = 0,
    WaittingToBattle = 1,
}

public enum CeremoonyOption : byte
{
    /// <summary>
    /// ViewCard is 0 here but 1 in AmusementOption and 3 in WeddingOption, so option values cannot
    /// be shared across these menus by number.
    /// </summary>
    ViewCard = 0,
    SetRookie = 1,
    CancelRookie = 2,
    AddFriend = 3,
    Chat = 4,
    Kick = 5,
}

public enum DescripIndex : byte
{
    NpcShowDance = 1,
    NpcShowEnd = 2,
    /// <summary>
    /// Values 3 to 5 are unnamed, so casting them yields a DescripIndex with no name.
    /// </summary>
    ShowMusicSheet = 6,
    ShowSingleBall = 7,
    ShowDoubleBall = 8,
    ShowLineBall = 9,
    ShowFinish = 10,
    FirstStep = 11,
    FirstStepSuc = 12,
    FirstStepFail = 13,
    ShowCheckBox = 14,
    ShowTimeLine = 15,
    SecondStep = 16,
    SecondStepSuc = 17,
    SecondStepFail = 18,
    ThirdStep = 19,
    ThirdStepSuc = 20,
    ThirdStepFail = 21,
    StepEnd = 22,
    GuideComplete = 23,
}

public enum DownLoadTipsBoxType : byte
{
    Update = 0,
    DownLoad = 1,
}

public enum DyeingType : int
{
    Color = 0,
    Effect = 1,
}

public enum EArrawPivot : byte
{
    Left = 0,
    Right = 1,
}

public enum EClothEffectPickType : byte
{
    Replace = 0,
    LevelUp = 1,
}

public enum EOSU_OPERATOR_TYPE : byte
{
    EOSU_OPERATOR_TYPE_CLICK = 0,
    EOSU_OPERATOR_TYPE_SHORTSLIDE = 1,
    EOSU_OPERATOR_TYPE_PRESSON = 2,
    EOSU_OPERATOR_TYPE_SLIDE = 3,
    EOSU_OPERATOR_TYPE_ROUNDTAG = 4,
}

public enum ERankingDetailType : byte
{
    CurrentWeek = 0,
    LastWeek = 1,
    Active = 2,
}

public enum ERewardDay : byte
{
    /// <summary>
    /// Days run 1–7 with no zero member, so default(ERewardDay) is 0 and matches no name.
    /// </summary>
    eDay1 = 1,
    eDay2 = 2,
    eDay3 = 3,
    eDay4 = 4,
    eDay5 = 5,
    eDay6 = 6,
    eDay7 = 7,
}

public enum ESUPEROSU_OPERATOR_TYPE : byte
{
    CLICK = 0,
    SHORTSLIDE = 1,
    LONGPRESS = 2,
    ROUNDTAG = 3,
    BROKENSLIDE = 4,
}

public enum ESignInDay : byte
{
    /// <summary>
    /// Unlike ERewardDay this adds eDay0, and each shared eDayN has the same number in both enums.
    /// </summary>
    eDay0 = 0,
    eDay1 = 1,
    eDay2 = 2,
    eDay3 = 3,
    eDay4 = 4,
    eDay5 = 5,
    eDay6 = 6,
    eDay7 = 7,
}

public enum EWelfareType : byte
{
    None = 0,
    Activity = 1,
    Checkin = 2,
    ReChargeCumulation = 3,
    CDkey = 4,
    InviteCode = 5,
    SevenDaysGifts = 6,
    SevenDaysGole = 7,
    PlatformPrivileges = 8,
    VIP = 9,
    MonthCard = 10,
    InvitationCode = 11,
    Activeness = 12,
    /// <summary>
    /// Max 13 is one past Activeness and bounds the real types 1–12 after None.
    /// </summary>
    Max = 13,
}

public enum EntryPointMenu : byte
{
    None = 0,
    Mall = 1,
    Glob_FlyState = 2,
    ForbidFly = 3,
    InViteVehicle = 4,
    CallVehicle = 5,
    Share = 6,
    TeamSwitcher = 7,
    BuyVit = 8,
    LanternVit = 9,
    Single = 10,
    Secretor = 11,
    StarShow = 12,
    MsgBoxDock = 13,
    Child = 14,
    ChildInteract = 15,
    MusicList = 16,
}

public enum FriendRecommendOptionType : byte
{
    ViewCard = 0,
    AddFriend = 1,
    AddBlack = 2,
}

public enum GameExitBoxType : byte
{
    Default = 0,
    NetUpdate = 1,
    NetDownLoad = 2,
}

public enum Gender : int
{
    /// <summary>
    /// UNKNOW is 0, so an unset Gender field defaults to it.
    /// </summary>
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

public enum GuideOsuDescripIndex : byte
{
    NpcShowDance = 1,
    NpcShowEnd = 2,
    ShowClickBubble = 5,
    ShowClickOperator = 6,
    FirstRound = 7,
    FirstRoundEnd = 8,
    ShowSlideBubble = 9,
    SecondRound = 10,
    SecondRoundEnd = 11,
    GuideEnd = 12,
    GuideClickSetting = 13,
    GuideComplete = 14,
}

public enum HandbookUIType : byte
{
    Cloth = 0,
    ClothEffect = 1,
    Vehicle = 2,
}

public enum HeartBeatRoundType : byte
{
    None = 0,
    HB_Tranditional = 1,
    HB_Taigu = 2,
}

public enum HitDuckBallType : byte
{
    None = 0,
    Appear = 1,
    End = 2,
}

public enum LanternEnterZoneType : byte
{
    Normal = 0,
    StageWin = 1,
    StageLose = 2,
    AfterStory = 3,
    Clicked = 4,
    GuideMatch = 5,
}

public enum LanternStroyType : byte
{
    None = 0,
    StarDust = 1,
    ZoneEnter = 2,
    StageStart = 3,
    StageEnd = 4,
}

public enum LanternTweenAlphaType : byte
{
    None = 0,
    PictureUI = 1,
    PictureList = 2,
    MainCoverUI = 3,
    SectionUI = 4,
    SectionList = 5,
    Map = 6,
    Lantern = 7,
    Book = 8,
    BookBack = 9,
    BookAll = 10,
}

public enum MailContentBtnType : byte
{
    OpenURL = 0,
    Copy = 1,
}

public enum MishuType : byte
{
    NONE = 0,
    EVERYDAY = 1,
    NORMAL = 2,
    ACTIVITY = 3,
    CLOTHHOUSE = 4,
    COMEBACK = 5,
}

public enum OptionListType : byte
{
    DanceGroupHallOption = 0,
    ManageDanceGroupMember = 1,
    ManageApplication = 2,
}

public enum OptionType : byte
{
    Scan = 0,
    Add = 1,
    Forbid = 2,
    Private = 3,
    Delete = 4,
    ReworkNotes = 5,
    Follow = 6,
    ChangeGroup = 7,
    ChangeBatchGroup = 8,
    SetStar = 9,
    CancelStar = 10,
    FitValue = 11,
}

public enum RecordPageType : byte
{
    /// <summary>
    /// Pages start at 1 and Max 4 is one past the last, giving three pages; 0 is unnamed.
    /// </summary>
    RecordPageType_Tod = 1,
    RecordPageType_Yes = 2,
    RecordPageType_BefYe = 3,
    Max = 4,
}

public enum RhythmBallRange : int
{
    Right = -1,
    Range = 0,
    Left = 1,
}

public enum RhythmBallType : byte
{
    /// <summary>
    /// Begin 0 and End 9 bracket the eight playable types 1–8.
    /// </summary>
    Begin = 0,
    Click = 1,
    DoubleClick = 2,
    BevelTR = 3,
    BevelBL = 4,
    LongPress = 5,
    DoubleLongPress = 6,
    SlideByArc = 7,
    Batter = 8,
    End = 9,
}

public enum RhythmClickEffect : byte
{
    /// <summary>
    /// Begin and Click share 0, as do the Begin and Press pair below, so Enum.ToString on 0 may
    /// return either name.
    /// </summary>
    Begin = 0,
    Click = 0,
    Circle = 1,
    Trail = 2,
    End = 3,
}

public enum RhythmOperatorType : byte
{
    Begin = 0,
    Press = 0,
    Release = 1,
    Drag = 2,
    End = 3,
}

public enum RoomScenePositionType : int
{
    StartPoint = 0,
    GC = 1,
    PhotoMode = 2,
    Max = 3,
}

public enum SectionState : byte
{
    NotOpen = 0,
    InProgress = 1,
    Closed = 2,
}

public enum SelectionShopType : int
{
    DIANZAN = 0,
    XINYI = 1,
}

public enum SelectionTabType : int
{
    /// <summary>
    /// Members are declared out of numeric order and 0 is unnamed, so default(SelectionTabType) is
    /// not a named tab.
    /// </summary>
    BEST_MATCH = 6,
    GIFT = 5,
}

public enum SenceLocationType : int
{
    eSenceLocationType_Unknown = 0,
    eSenceLocationType_AmuseRoom = 1,
    eSenceLocationType_WeddingRoom = 2,
}

public enum SettingType : byte
{
    Env = 0,
    Guide = 1,
    Down = 2,
}

public enum SpecialDiscountTabType : byte
{
    None = 0,
    MonthCard = 1,
    GiftPack = 2,
    OneYuan = 3,
    LoveFund = 4,
}

public enum SuitType : int
{
    None = 0,
    Normal = 1,
    Senior = 2,
}

public enum TaiguBallType : byte
{
    None = 0,
    Red = 1,
    Blue = 2,
    RBMix = 3,
    HoldBegin = 4,
    Holding = 5,
    HoldEnd = 6,
    /// <summary>
    /// Max 7 is one past HoldEnd, the count of members from None through HoldEnd.
    /// </summary>
    Max = 7,
}

public enum TaiguBeatType : byte
{
    Nothing = 0,
    Ignore = 1,
    Left = 2,
    Right = 3,
    LRMix = 4,
}

public enum TweenColorType : int
{
    /// <summary>
    /// R, G, B, A take 0–3, the same order as the index used by UnityEngine.Color's indexer.
    /// </summary>
    R = 0,
    G = 1,
    B = 2,
    A = 3,
}

public enum UIDecomposeDebrisType : byte
{
    None = 0,
    Low = 1,
    High = 2,
    /// <summary>
    /// Max 3 is one past High and bounds the debris levels.
    /// </summary>
    Max = 3,
}

public enum UISubSection : int
{
    UI_Texture = 0,
    UI_Sound = 1,
    /// <summary>
    /// Max 2 counts UI_Texture and UI_Sound.
    /// </summary>
    Max = 2,
}

public enum WeddingOption : byte
{
    Minister = 0,
    BestMan = 1,
    BridesMaid = 2,
    ViewCard = 3,
    AddFriend = 4,
    AddCouple = 5,
    Chat = 6,
    Kick = 7,
}

public enum WeeklyBonusBoxState : int
{
    None = 0,
    NeedGet = 1,
    AlreadyGet = 2,
}

public enum iTweenFSMType : int
{
    all = 0,
    move = 1,
    rotate = 2,
    scale = 3,
    shake = 4,
    position = 5,
    value = 6,
    look = 7,
}
