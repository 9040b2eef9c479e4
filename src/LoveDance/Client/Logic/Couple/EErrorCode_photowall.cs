/*
 * Names photo wall outcome codes on an int base, counted from EPhotoWallError_Scuess = 0, so each
 * code equals its position in the list.
 */
namespace LoveDance.Client.Logic.Couple
{
    /// <summary>
    /// The counted values run up to EPhotoWallError_NotUpLoad = 15; for example,
    /// EPhotoWallError_NotOpen is 5 and EPhotoWallError_NotCouple is 12. A code inserted mid-list
    /// shifts every code after it.
    /// </summary>
    public enum EErrorCode_photowall : int
    {
        EPhotoWallError_Scuess = 0,                
        EPhotoWallError_ConfigError,               
        EPhotoWallError_NotNeedOpen,               
        EPhotoWallError_ItemNotEnough,             
        EPhotoWallError_HasOpen,                   
        EPhotoWallError_NotOpen,                   
        EPhotoWallError_IncimacyNotEnough,         
        EPhotoWallError_PhotoFrameHasOpen,         
        EPhotoWallError_PhotoFrameNotOpen,         
        EPhotoWallError_PhotoWallIDError,          
        EPhotoWallError_CoupleOpening,             
        EPhotoWallError_CoupleUploading,           
        EPhotoWallError_NotCouple,                 
        EPhotoWallError_NotJurisdiction,           
        EPhotoWallError_Offline,                   
        EPhotoWallError_NotUpLoad,                 
    }


}
