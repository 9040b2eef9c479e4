/*
 * Body slots a cloth can sit in, numbered 0 to 20. Begin (0) stands for no slot and MaxNumber (20)
 * is the slot count, so the real slots are 1 to 19. A loop over every slot can start at Begin + 1
 * and run while below MaxNumber.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 服饰部位
    /// </summary>
    public enum ItemCloth_Type
    {
        ItemCloth_Type_Begin = 0,  // 无部位
        ItemCloth_Type_Hair = 1,
        ItemCloth_Type_Face = 2,
        ItemCloth_Type_Body = 3,
        ItemCloth_Type_Leg = 4,
        ItemCloth_Type_Feet = 5,
        ItemCloth_Type_Cap = 6,
        ItemCloth_Type_Facial_Content = 7,
        ItemCloth_Type_Shoulders = 8,
        ItemCloth_Type_Wing = 9,
        ItemCloth_Type_LeftHand = 10,
        ItemCloth_Type_RightHand = 11,
        ItemCloth_Type_Wrist = 12,
        ItemCloth_Type_Hip = 13,
        ItemCloth_Type_LegWear = 14,
        ItemCloth_Type_Suit = 15,
        ItemCloth_Type_Transform = 16,  // 变身
        ItemCloth_Type_TattooArm = 17,
        ItemCloth_Type_TattooBody = 18,
        ItemCloth_Type_TattooLeg = 19,
        ItemCloth_Type_MaxNumber = 20,  // 部位个数，也表示多个部位
    }
}
