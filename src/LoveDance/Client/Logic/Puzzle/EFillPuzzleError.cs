/*
 * Byte result codes for filling the puzzle, with success at 0 and the other codes numbered 1 to 6.
 */
namespace LoveDance.Client.Logic.Puzzle
{
    public enum EFillPuzzleError : byte
    {
        eFillPuzzleError_Success = 0, 
        eFillPuzzleError_NotOpen = 1,
        eFillPuzzleError_NotConfig = 2,
        eFillPuzzleError_NotBegin = 3,
        eFillPuzzleError_Close = 4,
        eFillPuzzleError_NotItem = 5,
        eFillPuzzleError_HasFill = 6
    }
}
