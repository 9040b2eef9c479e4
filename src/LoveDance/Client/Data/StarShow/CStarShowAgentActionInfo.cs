using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// One action an agent may play, by its animation name.
    /// </summary>
    public class CStarShowAgentActionInfo : IXQFileLoadable
    {
        public string ActionName { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            ActionName = file.ReadString();
            return true;
        }
    }
}
